namespace AlraNex.Blazor.Models.PropertyViewer {
    public class PropertyWithHtmlPreview : Property {
        /// <summary>
        /// These methods override the base members, so a call through a
        /// PropertyViewerRow reference uses the preview titles.
        /// </summary>
        public override string GetPrimaryTitle() {
            return "";
        }

        public override string GetSecondaryTitle() {
            return "Preview";
        }
    }
}
