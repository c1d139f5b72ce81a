namespace AlraNex.DiffAndMerge.DataContracts.Model
{
    /// <summary>
    /// Contains the properties that are collected to produce a better diff
    /// </summary>
    public static class PropertyBagProperties
    {
        /// <summary>
        /// The getter builds a new array on every read, so callers may modify the result without
        /// affecting other callers, but each access allocates. The trailing comments name the kind
        /// of object each entry is read from. Entries with the "ObjectStyle::" prefix are sub-keys
        /// inside one style property rather than separate properties. Matching is by exact string,
        /// so spelling and case must agree with the source keys.
        /// </summary>
        public static string[] WatchedProperties
        {
            get => new[]
                   {
                       "Author", // MyElement
                       "Version", // MyElement
                       "Phase", // MyElement
                       "PreCondition", // MyElement
                       "PostCondition", // MyElement
                       "Pos", // MyElement
                       "ObjectStyle::BCol", // MyElement
                       "ObjectStyle::BFol", // MyElement
                       "ObjectStyle::LCol", // MyElement
                       "ObjectStyle::LWth", // MyElement
                       "ObjectStyle::HideIcon", // MyElement
                       "ObjectStyle::NSL", // MyElement
                       "ObjectStyle::black", // MyElement
                       "ObjectStyle::bold", // MyElement
                       "ObjectStyle::charset", // MyElement
                       "ObjectStyle::fontsz", // MyElement
                       "ObjectStyle::italic", // MyElement
                       "ObjectStyle::pitch", // MyElement
                       "ObjectStyle::font", // MyElement
                       "ObjectStyle::Notes", // MyElement
                       "ObjectStyle::ul", // MyElement
                       "ObjectStyle::PType", // MyElement
                       "ObjectStyle::FQTag", // MyElement
                       "ObjectStyle::Tag", // MyElement
                       "ObjectStyle::TagInh", // MyElement
                       "ObjectStyle::Responsibility", // MyElement
                       "ObjectStyle::ResInh", // MyElement
                       "ObjectStyle::Constraint", // MyElement
                       "ObjectStyle::ConInh", // MyElement
                       "ObjectStyle::RzO", // MyElement
                       "ObjectStyle::LBL", // MyElement
                       "ObjectStyle::Runstate", // MyElement
                       "ObjectStyle::AttCustom", // MyElement
                       "ObjectStyle::AttPro", // MyElement
                       "ObjectStyle::AttPri", // MyElement
                       "ObjectStyle::AttPub", // MyElement
                       "ObjectStyle::AttPkg", // MyElement
                       "ObjectStyle::AttInh", // MyElement
                       "ObjectStyle::OpCustom", // MyElement
                       "ObjectStyle::OpPro", // MyElement
                       "ObjectStyle::OpPri", // MyElement
                       "ObjectStyle::OpPub", // MyElement
                       "ObjectStyle::OpPkg", // MyElement
                       "ObjectStyle::OpInh", // MyElement
                       "ObjectStyle::Formatted", // MyElement
                       "ObjectStyle::SC", // MyElement
                       "Style", // MyMeModelLink
                       "Path", // MyMeModelLink
                       "PDATA5", // MyMeModelLink
                       "PtEndX", // MyMeModelLink
                       "PtEndY", // MyMeModelLink
                       "PtStartX", // MyMeModelLink
                       "PtStartY", // MyMeModelLink
                       "RouteStyle", // MyMeModelLink
                       "SeqNo", // MyMeModelLink
                       "Start_Edge", // MyMeModelLink
                       "End_Edge", // MyMeModelLink
                       "StateFlags", // MyMeModelLink
                       "StyleEx", // MyMeModelLink
                       "Target2", // MyMeModelLink
                       "Backcolor", // MyMeModelLink
                       "BorderStyle", // MyMeModelLink
                       "BorderWidth", // MyMeModelLink
                       "Fontcolor", // MyMeModelLink
                       "Bordercolor", // MyMeModelLink
                       "PackageFlags", // MyMeDiaNode
                   };
        }
    }
}
