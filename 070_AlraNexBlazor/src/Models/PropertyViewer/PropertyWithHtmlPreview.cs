namespace AlraNex.Blazor.Models.PropertyViewer {
    public class PropertyWithHtmlPreview : Property {
        /// <summary>
        /// These methods hide the base members instead of overriding them, so a call through a
        /// PropertyViewerRow reference uses the base titles.
        /// </summary>
        public string GetPrimaryTitle() {
            return "";
        }

        public string GetSecondaryTitle() {
            return "Preview";
        }
    }
}
