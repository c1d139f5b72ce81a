/*
 * Holds the extension, with its leading dot, used for model files.
 */
namespace AlraNex.Configuration.Desktop;

public class DesktopConstants
{
    public static readonly string DEFAULT_MODEL_EXTENSION = ".qeax";
}
