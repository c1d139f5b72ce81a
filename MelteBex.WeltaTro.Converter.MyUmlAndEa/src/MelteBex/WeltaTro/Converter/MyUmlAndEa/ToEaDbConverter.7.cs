/*
 * Declares part of the MyUml-to-EA DB converter class: one private handler per EA table, each
 * marked with ConverterTypeRegistration for that table and taking the shared ToEaDBConversionData.
 * Every handler here consists only of a throw of NotImplementedException whose message names its
 * table, so none of them ever returns its declared bool and a caller that reaches one gets the
 * exception instead of a result.
 */
using System;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    /// <summary>
    /// This converts MyUml serialized models to EA DB.
    /// </summary>
    public partial class ToEaDbConverter : UmlTypeConverter<ToEaDBConversionData>
    {
        /// <summary>
        /// The attribute argument is the EaTable value this handler stands for, and the same enum
        /// value is interpolated into the exception message below, so the message always names the
        /// table that the attribute names.
        /// </summary>
        [ConverterTypeRegistration(EaTable.t_seqmessage)]
        private bool ToEaDbT_seqmessage(ToEaDBConversionData myData)
        {
            // String interpolation renders the enum member by its name, so this message reads "Not
            // implemented conversion to EA Table t_seqmessage." and the later handlers' messages
            // differ only in that name.
            throw new NotImplementedException($"Not implemented conversion to EA Table {EaTable.t_seqmessage}.");
        }

        [ConverterTypeRegistration(EaTable.t_statediagram)]
        private bool ToEaDbT_statediagram(ToEaDBConversionData myData)
        {
            throw new NotImplementedException($"Not implemented conversion to EA Table {EaTable.t_statediagram}.");
        }

        [ConverterTypeRegistration(EaTable.t_statediagram_objs)]
        private bool ToEaDbT_statediagram_objs(ToEaDBConversionData myData)
        {
            throw new NotImplementedException($"Not implemented conversion to EA Table {EaTable.t_statediagram_objs}.");
        }

        [ConverterTypeRegistration(EaTable.t_statediag_links)]
        private bool ToEaDbT_statediag_links(ToEaDBConversionData myData)
        {
            throw new NotImplementedException($"Not implemented conversion to EA Table {EaTable.t_statediag_links}.");
        }

        [ConverterTypeRegistration(EaTable.t_sequencediagram)]
        private bool ToEaDbT_sequencediagram(ToEaDBConversionData myData)
        {
            throw new NotImplementedException($"Not implemented conversion to EA Table {EaTable.t_sequencediagram}.");
        }

        [ConverterTypeRegistration(EaTable.t_wpnodevalues)]
        private bool ToEaDbT_wpnodevalues(ToEaDBConversionData myData)
        {
            throw new NotImplementedException($"Not implemented conversion to EA Table {EaTable.t_wpnodevalues}.");
        }

        [ConverterTypeRegistration(EaTable.t_worddocument)]
        private bool ToEaDbT_worddocument(ToEaDBConversionData myData)
        {
            throw new NotImplementedException($"Not implemented conversion to EA Table {EaTable.t_worddocument}.");
        }

        [ConverterTypeRegistration(EaTable.t_wpnodes)]
        private bool ToEaDbT_wpnodes(ToEaDBConversionData myData)
        {
            throw new NotImplementedException($"Not implemented conversion to EA Table {EaTable.t_wpnodes}.");
        }

        [ConverterTypeRegistration(EaTable.t_resource)]
        private bool ToEaDbT_resource(ToEaDBConversionData myData)
        {
            throw new NotImplementedException($"Not implemented conversion to EA Table {EaTable.t_resource}.");
        }

        [ConverterTypeRegistration(EaTable.t_ooa_config)]
        private bool ToEaDbT_ooa_config(ToEaDBConversionData myData)
        {
            throw new NotImplementedException($"Not implemented conversion to EA Table {EaTable.t_ooa_config}.");
        }

        [ConverterTypeRegistration(EaTable.t_menustyles)]
        private bool ToEaDbT_menustyles(ToEaDBConversionData myData)
        {
            throw new NotImplementedException($"Not implemented conversion to EA Table {EaTable.t_menustyles}.");
        }

        [ConverterTypeRegistration(EaTable.t_model)]
        private bool ToEaDbT_model(ToEaDBConversionData myData)
        {
            throw new NotImplementedException($"Not implemented conversion to EA Table {EaTable.t_model}.");
        }

        [ConverterTypeRegistration(EaTable.t_package)]
        private bool ToEaDbT_package(ToEaDBConversionData myData)
        {
            throw new NotImplementedException($"Not implemented conversion to EA Table {EaTable.t_package}.");
        }

        [ConverterTypeRegistration(EaTable.t_attribute)]
        private bool ToEaDbT_attribute(ToEaDBConversionData myData)
        {
            throw new NotImplementedException($"Not implemented conversion to EA Table {EaTable.t_attribute}.");
        }

        [ConverterTypeRegistration(EaTable.t_attributeconstraints)]
        private bool ToEaDbT_attributeconstraints(ToEaDBConversionData myData)
        {
            throw new NotImplementedException($"Not implemented conversion to EA Table {EaTable.t_attributeconstraints}.");
        }

        [ConverterTypeRegistration(EaTable.t_attributeparams)]
        private bool ToEaDbT_attributeparams(ToEaDBConversionData myData)
        {
            throw new NotImplementedException($"Not implemented conversion to EA Table {EaTable.t_attributeparams}.");
        }

        [ConverterTypeRegistration(EaTable.t_attributeproperties)]
        private bool ToEaDbT_attributeproperties(ToEaDBConversionData myData)
        {
            throw new NotImplementedException($"Not implemented conversion to EA Table {EaTable.t_attributeproperties}.");
        }

        [ConverterTypeRegistration(EaTable.t_attributetag)]
        private bool ToEaDbT_attributetag(ToEaDBConversionData myData)
        {
            throw new NotImplementedException($"Not implemented conversion to EA Table {EaTable.t_attributetag}.");
        }

        /// <summary>
        /// The method name ends in elementxref, while its attribute and its message both use
        /// EaTable.t_xref; the table named in the message comes from the enum value, not from the
        /// method name.
        /// </summary>
        [ConverterTypeRegistration(EaTable.t_xref)]
        private bool ToEaDbT_elementxref(ToEaDBConversionData myData)
        {
            throw new NotImplementedException($"Not implemented conversion to EA Table {EaTable.t_xref}.");
        }

        [ConverterTypeRegistration(EaTable.t_taggedvalue)]
        private bool ToEaDbT_taggedvalue(ToEaDBConversionData myData)
        {
            throw new NotImplementedException($"Not implemented conversion to EA Table {EaTable.t_taggedvalue}.");
        }

        [ConverterTypeRegistration(EaTable.t_event)]
        private bool ToEaDbT_event(ToEaDBConversionData myData)
        {
            throw new NotImplementedException($"Not implemented conversion to EA Table {EaTable.t_event}.");
        }

        [ConverterTypeRegistration(EaTable.t_op)]
        private bool ToEaDbT_op(ToEaDBConversionData myData)
        {
            throw new NotImplementedException($"Not implemented conversion to EA Table {EaTable.t_op}.");
        }

        [ConverterTypeRegistration(EaTable.t_object)]
        private bool ToEaDbT_object(ToEaDBConversionData myData)
        {
            throw new NotImplementedException($"Not implemented conversion to EA Table {EaTable.t_object}.");
        }

        [ConverterTypeRegistration(EaTable.t_objectconstraint)]
        private bool ToEaDbT_objectconstraint(ToEaDBConversionData myData)
        {
            throw new NotImplementedException($"Not implemented conversion to EA Table {EaTable.t_objectconstraint}.");
        }

        [ConverterTypeRegistration(EaTable.t_objectproblems)]
        private bool ToEaDbT_objectproblems(ToEaDBConversionData myData)
        {
            throw new NotImplementedException($"Not implemented conversion to EA Table {EaTable.t_objectproblems}.");
        }

        [ConverterTypeRegistration(EaTable.t_task)]
        private bool ToEaDbT_task(ToEaDBConversionData myData)
        {
            throw new NotImplementedException($"Not implemented conversion to EA Table {EaTable.t_task}.");
        }

        [ConverterTypeRegistration(EaTable.t_stereotypes)]
        private bool ToEaDbT_stereotypes(ToEaDBConversionData myData)
        {
            throw new NotImplementedException($"Not implemented conversion to EA Table {EaTable.t_stereotypes}.");
        }

        [ConverterTypeRegistration(EaTable.t_supertag)]
        private bool ToEaDbT_supertag(ToEaDBConversionData myData)
        {
            throw new NotImplementedException($"Not implemented conversion to EA Table {EaTable.t_supertag}.");
        }

        /// <summary>
        /// As in every handler above, the throw is the only statement, so the bool return is never
        /// produced and a caller gets a NotImplementedException naming t_connection.
        /// </summary>
        [ConverterTypeRegistration(EaTable.t_connection)]
        private bool ToEaDbT_connection(ToEaDBConversionData myData)
        {
            throw new NotImplementedException($"Not implemented conversion to EA Table {EaTable.t_connection}.");
        }
    }
}
