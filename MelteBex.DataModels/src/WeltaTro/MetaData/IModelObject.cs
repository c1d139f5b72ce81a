/*
 * Declares the model kind enums and the base model object contract. That contract covers identity,
 * the owning facade, deletion, and the parent and child links that the ownership queries traverse.
 */
using System;
using System.Collections.Generic;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.WeltaTro.MetaData.Facade;

namespace MelteBex.DataModels.WeltaTro.MetaData
{
    public enum ModelType
    {
        None,
        Uml,
        SysML,
    }

    public enum ModelTypeTagName
    {
        ModelType,
        MObjType
    }

    [Class(isAbstract: true)]
    public interface IModelObject
    {
        ModelType ModelType { get; }
        T GetType<T>() where T : Enum;
        string GetUnknownType();
        Identifier Identifier { get; }
        IModelObject? ParentObject { get; }
        /// <summary>
        /// This sequence may contain null entries; the descendant traversals skip them.
        /// </summary>
        IEnumerable<IModelObject?> ChildObjects { get; }
        IFacade OwningFacade { get; }
        IEnumerable<KeyValuePair<Identifier, bool>> Delete();
    }
}
