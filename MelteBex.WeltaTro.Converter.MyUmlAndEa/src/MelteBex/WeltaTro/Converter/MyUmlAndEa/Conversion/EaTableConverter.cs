/*
 * Routes a conversion request for one table, named by an EaTable value, to a matching virtual
 * handler that works on caller-supplied data of type T. Convert is the single entry point: it
 * switches on the table value, calls the one handler for that case and returns that handler's bool
 * unchanged. Every handler in this base returns true without reading or changing the data, so a
 * derived converter overrides only the handlers for the tables it processes and inherits success
 * for the rest. Only a table value with no case in the switch yields false. The class holds no
 * fields, so one instance can serve any number of calls, for any tables, in any order.
 */
using MelteBex.DataModels.EaDb;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion
{
    /// <summary>
    /// T is restricted to reference types, but nothing here dereferences it, so a null
    /// conversionData reaches the chosen handler and the base result is still true unless an
    /// override reads the data.
    /// </summary>
    public class EaTableConverter<T> where T : class
    {

        /// <summary>
        /// Returns whatever the selected handler returns. For example, Convert(EaTable.T_PACKAGE,
        /// data) on an instance with no overrides calls Convert_t_package and yields true. Because
        /// this method is virtual, an override can change the routing for every table at once,
        /// while a caller that invokes a handler directly skips this switch entirely.
        /// </summary>
        public virtual bool Convert(EaTable table, T conversionData)
        {
            // Apart from None, each case calls the handler named Convert_ followed by the member
            // name in lower case, for example T_DIAGRAMLINKS goes to Convert_t_diagramlinks. The
            // order of cases has no effect on the result, but a table value without a case here
            // goes to default and reports false even if a matching handler exists.
            switch (table)
            {
                // None gets its own case instead of reaching default, so an unset table counts as
                // success through Convert_None. For example, Convert(EaTable.None, data) returns
                // true, while an EaTable value cast from an integer that matches no listed member
                // returns false.
                case EaTable.None:
                    return Convert_None(conversionData);
                case EaTable.T_OBJECT:
                    return Convert_t_object(conversionData);
                case EaTable.T_OBJECTPROPERTIES:
                    return Convert_t_objectproperties(conversionData);
                case EaTable.T_OBJECTCONSTRAINT:
                    return Convert_t_objectconstraint(conversionData);
                case EaTable.T_OBJECTFILES:
                    return Convert_t_objectfiles(conversionData);
                case EaTable.T_PACKAGE:
                    return Convert_t_package(conversionData);
                case EaTable.T_DIAGRAM:
                    return Convert_t_diagram(conversionData);
                case EaTable.T_DIAGRAMOBJECTS:
                    return Convert_t_diagramobjects(conversionData);
                case EaTable.T_DIAGRAMLINKS:
                    return Convert_t_diagramlinks(conversionData);
                // T_ATTRIBUTETAG and T_ATTRIBUTECONSTRAINTS route to handlers separate from
                // Convert_t_attribute. Overriding only the attribute handler therefore leaves its
                // tag and constraint tables at the default true result.
                case EaTable.T_ATTRIBUTE:
                    return Convert_t_attribute(conversionData);
                case EaTable.T_ATTRIBUTETAG:
                    return Convert_t_attributetag(conversionData);
                case EaTable.T_ATTRIBUTECONSTRAINTS:
                    return Convert_t_attributeconstraints(conversionData);
                // Each of the five operation-related cases below has its own handler, and no
                // handler calls another. A derived converter that must handle operations together
                // with their parameters therefore has to override both Convert_t_operation and
                // Convert_t_operationparams.
                case EaTable.T_OPERATION:
                    return Convert_t_operation(conversionData);
                case EaTable.T_OPERATIONTAG:
                    return Convert_t_operationtag(conversionData);
                case EaTable.T_OPERATIONPARAMS:
                    return Convert_t_operationparams(conversionData);
                case EaTable.T_OPERATIONPOSTS:
                    return Convert_t_operationposts(conversionData);
                case EaTable.T_OPERATIONPRES:
                    return Convert_t_operationpres(conversionData);
                case EaTable.T_TAGGEDVALUE:
                    return Convert_t_taggedvalue(conversionData);
                case EaTable.T_CONNECTOR:
                    return Convert_t_connector(conversionData);
                case EaTable.T_CONNECTORTAG:
                    return Convert_t_connectortag(conversionData);
                case EaTable.T_CONNECTORCONSTRAINT:
                    return Convert_t_connectorconstraint(conversionData);
                case EaTable.T_ROLECONSTRAINT:
                    return Convert_t_roleconstraint(conversionData);
                // T_XREF, T_XREFSYSTEM and T_XREFUSER are distinct members with distinct cases and
                // handlers, so overriding Convert_t_xref has no effect on the other two.
                case EaTable.T_XREF:
                    return Convert_t_xref(conversionData);
                case EaTable.T_STEREOTYPES:
                    return Convert_t_stereotypes(conversionData);
                // From T_AUTHORS to T_XREFUSER the cases run in alphabetical order of the member
                // names. This order only helps in finding a case and does not change dispatch.
                case EaTable.T_AUTHORS:
                    return Convert_t_authors(conversionData);
                case EaTable.T_CARDINALITY:
                    return Convert_t_cardinality(conversionData);
                case EaTable.T_CATEGORY:
                    return Convert_t_category(conversionData);
                case EaTable.T_CLIENTS:
                    return Convert_t_clients(conversionData);
                case EaTable.T_COMPLEXITYTYPES:
                    return Convert_t_complexitytypes(conversionData);
                case EaTable.T_CONNECTORTYPES:
                    return Convert_t_connectortypes(conversionData);
                case EaTable.T_CONSTANTS:
                    return Convert_t_constants(conversionData);
                case EaTable.T_CONSTRAINTTYPES:
                    return Convert_t_constrainttypes(conversionData);
                case EaTable.T_DATATYPES:
                    return Convert_t_datatypes(conversionData);
                case EaTable.T_DIAGRAMTYPES:
                    return Convert_t_diagramtypes(conversionData);
                case EaTable.T_DOCUMENT:
                    return Convert_t_document(conversionData);
                case EaTable.T_ECF:
                    return Convert_t_ecf(conversionData);
                case EaTable.T_EFFORTTYPES:
                    return Convert_t_efforttypes(conversionData);
                case EaTable.T_FILES:
                    return Convert_t_files(conversionData);
                case EaTable.T_GENOPT:
                    return Convert_t_genopt(conversionData);
                case EaTable.T_GLOSSARY:
                    return Convert_t_glossary(conversionData);
                case EaTable.T_HTML:
                    return Convert_t_html(conversionData);
                case EaTable.T_IMAGE:
                    return Convert_t_image(conversionData);
                case EaTable.T_IMPLEMENT:
                    return Convert_t_implement(conversionData);
                case EaTable.T_ISSUES:
                    return Convert_t_issues(conversionData);
                case EaTable.T_LISTS:
                    return Convert_t_lists(conversionData);
                case EaTable.T_MAINTTYPES:
                    return Convert_t_mainttypes(conversionData);
                case EaTable.T_METHOD:
                    return Convert_t_method(conversionData);
                case EaTable.T_METRICTYPES:
                    return Convert_t_metrictypes(conversionData);
                case EaTable.T_OBJECTEFFORT:
                    return Convert_t_objecteffort(conversionData);
                case EaTable.T_OBJECTMETRICS:
                    return Convert_t_objectmetrics(conversionData);
                case EaTable.T_OBJECTPROBLEMS:
                    return Convert_t_objectproblems(conversionData);
                case EaTable.T_OBJECTREQUIRES:
                    return Convert_t_objectrequires(conversionData);
                case EaTable.T_OBJECTRESOURCE:
                    return Convert_t_objectresource(conversionData);
                case EaTable.T_OBJECTRISKS:
                    return Convert_t_objectrisks(conversionData);
                case EaTable.T_OBJECTSCENARIOS:
                    return Convert_t_objectscenarios(conversionData);
                case EaTable.T_OBJECTTESTS:
                    return Convert_t_objecttests(conversionData);
                case EaTable.T_OBJECTTRX:
                    return Convert_t_objecttrx(conversionData);
                case EaTable.T_OBJECTTYPES:
                    return Convert_t_objecttypes(conversionData);
                case EaTable.T_OCF:
                    return Convert_t_ocf(conversionData);
                case EaTable.T_PALETTE:
                    return Convert_t_palette(conversionData);
                case EaTable.T_PALETTEITEM:
                    return Convert_t_paletteitem(conversionData);
                case EaTable.T_PHASE:
                    return Convert_t_phase(conversionData);
                case EaTable.T_PRIMITIVES:
                    return Convert_t_primitives(conversionData);
                case EaTable.T_PROBLEMTYPES:
                    return Convert_t_problemtypes(conversionData);
                case EaTable.T_PROJECTROLES:
                    return Convert_t_projectroles(conversionData);
                case EaTable.T_PROPERTYTYPES:
                    return Convert_t_propertytypes(conversionData);
                case EaTable.T_REQUIRETYPES:
                    return Convert_t_requiretypes(conversionData);
                case EaTable.T_RESOURCES:
                    return Convert_t_resources(conversionData);
                case EaTable.T_RISKTYPES:
                    return Convert_t_risktypes(conversionData);
                case EaTable.T_RTF:
                    return Convert_t_rtf(conversionData);
                case EaTable.T_RTFREPORT:
                    return Convert_t_rtfreport(conversionData);
                case EaTable.T_RULES:
                    return Convert_t_rules(conversionData);
                case EaTable.T_SCENARIOTYPES:
                    return Convert_t_scenariotypes(conversionData);
                case EaTable.T_SCRIPT:
                    return Convert_t_script(conversionData);
                // The eight T_SEC cases map one-to-one to their handlers. As with every other
                // table here, the base versions return true without inspecting the data.
                case EaTable.T_SECGROUP:
                    return Convert_t_secgroup(conversionData);
                case EaTable.T_SECGROUPPERMISSION:
                    return Convert_t_secgrouppermission(conversionData);
                case EaTable.T_SECLOCKS:
                    return Convert_t_seclocks(conversionData);
                case EaTable.T_SECPERMISSION:
                    return Convert_t_secpermission(conversionData);
                case EaTable.T_SECPOLICIES:
                    return Convert_t_secpolicies(conversionData);
                case EaTable.T_SECUSER:
                    return Convert_t_secuser(conversionData);
                case EaTable.T_SECUSERGROUP:
                    return Convert_t_secusergroup(conversionData);
                case EaTable.T_SECUSERPERMISSION:
                    return Convert_t_secuserpermission(conversionData);
                case EaTable.T_SNAPSHOT:
                    return Convert_t_snapshot(conversionData);
                case EaTable.T_STATUSTYPES:
                    return Convert_t_statustypes(conversionData);
                case EaTable.T_TASKS:
                    return Convert_t_tasks(conversionData);
                case EaTable.T_TCF:
                    return Convert_t_tcf(conversionData);
                case EaTable.T_TEMPLATE:
                    return Convert_t_template(conversionData);
                case EaTable.T_TESTCLASS:
                    return Convert_t_testclass(conversionData);
                case EaTable.T_TESTPLANS:
                    return Convert_t_testplans(conversionData);
                case EaTable.T_TESTTYPES:
                    return Convert_t_testtypes(conversionData);
                case EaTable.T_TRXTYPES:
                    return Convert_t_trxtypes(conversionData);
                case EaTable.T_UMLPATTERN:
                    return Convert_t_umlpattern(conversionData);
                case EaTable.T_VERSION:
                    return Convert_t_version(conversionData);
                case EaTable.T_XREFSYSTEM:
                    return Convert_t_xrefsystem(conversionData);
                case EaTable.T_XREFUSER:
                    return Convert_t_xrefuser(conversionData);
                // Apart from None, USYS_SYSTEM is the only member here without a T_ prefix, and
                // its handler drops the t_ as well: Convert_usys_system.
                case EaTable.USYS_SYSTEM:
                    return Convert_usys_system(conversionData);
                // The SysML-named tables come after USYS_SYSTEM, outside the alphabetical run.
                // Their position has no effect on which handler is called.
                case EaTable.T_CONNECTORSYSML:
                    return Convert_t_connectorsysml(conversionData);
                case EaTable.T_OBJECTSYSML:
                    return Convert_t_objectsysml(conversionData);
                case EaTable.T_ELEMENTSYSML:
                    return Convert_t_elementsysml(conversionData);
                case EaTable.T_PROPSYSML:
                    return Convert_t_propsysml(conversionData);
                case EaTable.T_INFOSYSML:
                    return Convert_t_infosysml(conversionData);
                case EaTable.T_CONSTSYSMLOBJECTS:
                    return Convert_t_constsysmlobjects(conversionData);
                case EaTable.T_CONSTSYSMLPROPERTIES:
                    return Convert_t_constsysmlproperties(conversionData);
                case EaTable.T_CONSTSYSMLRELATIONS:
                    return Convert_t_constsysmlrelations(conversionData);
                // Reached for any table value that matches none of the cases above. This is the
                // only path on which the base class returns false, and conversionData is not
                // passed on or touched.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Handler for EaTable.None. Returning true makes an unset table a successful no-op; an
        /// override here changes what Convert reports for None, for example returning false to
        /// reject it.
        /// </summary>
        public virtual bool Convert_None(T conversionData)
        {
            return true;
        }
        /// <summary>
        /// Every per-table handler from here on has the same default body: it ignores
        /// conversionData and returns true, so a table counts as converted even when nothing was
        /// done. A derived converter overrides just the handlers for the tables it handles, and an
        /// override that calls base gets that same true.
        /// </summary>
        public virtual bool Convert_t_object(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_objectproperties(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_objectconstraint(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_objectfiles(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_package(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_diagram(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_diagramobjects(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_diagramlinks(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_attribute(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_attributetag(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_attributeconstraints(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_operation(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_operationtag(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_operationparams(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_operationposts(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_operationpres(T conversionData)
        {
            return true;
        }
        /// <summary>
        /// Dispatched only from T_TAGGEDVALUE. The attribute, operation and connector tag tables
        /// each have their own handlers, so nothing here shares handling between the different tag
        /// tables.
        /// </summary>
        public virtual bool Convert_t_taggedvalue(T conversionData)
        {
            return true;
        }
        /// <summary>
        /// Only the T_CONNECTOR case calls this. T_CONNECTORTAG, T_CONNECTORCONSTRAINT,
        /// T_CONNECTORTYPES and T_CONNECTORSYSML each dispatch to their own handlers, so a
        /// connector-focused subclass must override each one it needs.
        /// </summary>
        public virtual bool Convert_t_connector(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_connectortag(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_connectorconstraint(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_roleconstraint(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_xref(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_stereotypes(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_authors(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_cardinality(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_category(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_clients(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_complexitytypes(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_connectortypes(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_constants(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_constrainttypes(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_datatypes(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_diagramtypes(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_document(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_ecf(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_efforttypes(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_files(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_genopt(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_glossary(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_html(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_image(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_implement(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_issues(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_lists(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_mainttypes(T conversionData)
        {
            return true;
        }
        /// <summary>
        /// Independent of Convert_t_operation. The T_METHOD and T_OPERATION cases route separately,
        /// and neither base handler calls the other, so overriding one leaves the other returning
        /// true.
        /// </summary>
        public virtual bool Convert_t_method(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_metrictypes(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_objecteffort(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_objectmetrics(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_objectproblems(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_objectrequires(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_objectresource(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_objectrisks(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_objectscenarios(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_objecttests(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_objecttrx(T conversionData)
        {
            return true;
        }
        /// <summary>
        /// Like the other handlers for the type tables, this returns true by default. Because the
        /// switch gives each of those tables its own handler, they can be overridden one at a time.
        /// </summary>
        public virtual bool Convert_t_objecttypes(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_ocf(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_palette(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_paletteitem(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_phase(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_primitives(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_problemtypes(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_projectroles(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_propertytypes(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_requiretypes(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_resources(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_risktypes(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_rtf(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_rtfreport(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_rules(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_scenariotypes(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_script(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_secgroup(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_secgrouppermission(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_seclocks(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_secpermission(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_secpolicies(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_secuser(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_secusergroup(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_secuserpermission(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_snapshot(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_statustypes(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_tasks(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_tcf(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_template(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_testclass(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_testplans(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_testtypes(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_trxtypes(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_umlpattern(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_version(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_xrefsystem(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_xrefuser(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_usys_system(T conversionData)
        {
            return true;
        }
        /// <summary>
        /// First of the eight SysML-named handlers. Each one is reached only through its matching
        /// case near the end of the switch, and each returns true unless overridden.
        /// </summary>
        public virtual bool Convert_t_connectorsysml(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_objectsysml(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_elementsysml(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_propsysml(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_infosysml(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_constsysmlobjects(T conversionData)
        {
            return true;
        }
        public virtual bool Convert_t_constsysmlproperties(T conversionData)
        {
            return true;
        }
        /// <summary>
        /// Last handler in the class. A new table needs an enum member, a case in Convert and a
        /// handler like this one; if the case is left out, Convert returns false for that table and
        /// never reaches the handler.
        /// </summary>
        public virtual bool Convert_t_constsysmlrelations(T conversionData)
        {
            return true;
        }
    }
}
