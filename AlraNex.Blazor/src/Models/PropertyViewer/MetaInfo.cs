#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Blazor.Enums;
#endif

namespace AlraNex.Blazor.Models.PropertyViewer
{
   /// <summary>
   /// Editor kind and edit rules for one property.
   /// </summary>
   public class MetaInfo
   {
      public UserControlType Type { get; internal set; }
      public bool AllowEdit { get; internal set; }
      public bool AffectsOtherProperties { get; internal set; }
      public bool AffectsTrees { get; internal set; }
      /// <summary>
      /// Allowed values for an enumeration property.
      /// </summary>
      public string[] EnumValues { get; internal set; }
   }
}
