/*
 * Declares the template binding as a relationship that is also a template-binding connection.
 */
namespace MelteBex.DataModels.MyUml.Uml2.Templates
{
    using MelteBex.DataModels.MyUml.Uml2.Classes;
    using MelteBex.DataModels.MyUml.Uml2.ICommonalities;

    public interface IMyTemplateBinding : IMyRelationship, ITemplateBindingConnection
    {
    }
}
