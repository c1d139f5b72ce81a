/*
 * Holds the help page address as a single static read-only value.
 */
namespace AlraNex.EAAddin.Frontend;

public class Constants
{
    public static readonly string HelpPage = "https://help.meltebex.com/AlraNex/AlraNex-Enterprise-Architect-Addin.html";
}
