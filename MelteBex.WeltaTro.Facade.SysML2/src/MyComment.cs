/*
 * Gives a comment element read and write access to its locale and body text, both kept as string
 * properties under the comment metadata key of the intermediate object.
 */
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.DataModels.MySysML2;

namespace MelteBex.WeltaTro.Facade.SysML2
{
  public class MyComment : MyAnnotatingElement, IMyComment
  {
    public MyComment(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
    {
    }

    public string Locale
    {
      get => IntermediateObject.GetPropertyValue<string>(MetaData.Comment, MetaData.Comment_Locale);
      set => IntermediateObject = IntermediateObject.AddOrUpdateProperty(MetaData.Comment, MetaData.Comment_Locale, value.ToInvariantString());
    }

    public string Body
    {
      get => IntermediateObject.GetPropertyValue<string>(MetaData.Comment, MetaData.Comment_Body);
      // Each setter writes through AddOrUpdateProperty and reassigns IntermediateObject with its
      // result, so the getters read the returned object.
      set => IntermediateObject = IntermediateObject.AddOrUpdateProperty(MetaData.Comment, MetaData.Comment_Body, value.ToInvariantString());
    }

  }
}
