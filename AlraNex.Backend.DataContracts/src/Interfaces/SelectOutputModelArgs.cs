/*
 * Settable arguments for choosing an output model. Filename starts as a placeholder string until a
 * caller sets it.
 */
namespace AlraNex.Backend.DataContracts.Interfaces
{
    public class SelectOutputModelArgs
    {
        public bool OverrideSaveDialog { get; set; }

        public string Filename { get; set; }

        public SelectOutputModelArgs()
        {
            Filename = "DUMMYFILE";
        }
    }
}
