using AlraNex.Backend.DataContracts.Interfaces;

namespace AlraNex.Blazor.Models
{
   /// <summary>
   /// Bundles a session, its perspective and a three-way flag into one value.
   /// </summary>
   public class ApplyAfterDiff
   {
      public IAlraNexSession Session { get; set; }
      public Perspective Perspective { get; set; }
      public bool IsThreeWaySession { get; set; }
   }
}
