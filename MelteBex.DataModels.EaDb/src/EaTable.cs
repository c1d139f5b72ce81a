/*
 * Lists Enterprise Architect table names, then marker names that are no tables. Values are
 * implicit: None is 0, t_Image 1, t_action 2, and each later member is one more than the one
 * before it. Inserting or reordering a member therefore renumbers every member after it, and
 * anything that keeps the numbers rather than the names would no longer match. Many names differ
 * only in letter case (t_image, T_IMAGE, t_Image), so they are separate values and a text lookup
 * has to compare case-sensitively to reach the intended one.
 */
namespace MelteBex.DataModels.EaDb;

/// <summary>
/// Tables of an Enterprise Architect repository. A member's name is the table name used in SQL and in the
/// EA-table info tag, so each member has its own value (no aliases: ToString and the parsers in
/// EnumMethodBuilder must map one value to one name). None (0) is the default for a missing table.
/// </summary>
public enum EaTable
{
    /// <summary>
    /// Being 0, None is also what default(EaTable) and an unassigned field of this type hold.
    /// </summary>
    None = 0,
    /// <summary>
    /// t_Image (1) and t_image further down are two different members, told apart only by letter
    /// case.
    /// </summary>
    t_Image, t_action, t_argument, t_attribute, t_attributeconstraint, t_attributeconstraints,
    t_attributeparams, t_attributeproperties, t_attributetag, t_authors, t_cardinality, t_category,
    t_classarrangement, t_classstyle, t_clients, t_complexityfactor, t_complexitytype, t_complexitytypes,
    t_complexnotation, t_condition, t_connection, t_connector, t_connector2, t_connectorconstraint,
    t_connectorend, t_connectorsysml, t_connectortag, t_connectortxlation, t_connectortypes, t_constants,
    t_constraint, t_constrainttypes, t_constsysmlobjects, t_constsysmlproperties, t_constsysmlrelations,
    t_container, t_datatype, t_datatypes, t_diagram, t_diagram_xml, t_diagrambits, t_diagramframe,
    t_diagramlinks, t_diagramobjects, t_diagramsignal, t_diagramtypes, t_document, t_ecf, t_efforttypes,
    t_element, t_elementsysml, t_event, t_extensionpoints, t_files, t_genopt, t_glossary, t_header, t_html,
    t_image, t_implement, t_infosysml, t_issues, t_keyword, t_lists, t_mainttypes, t_menustyles, t_method,
    t_metrictypes, t_model, t_object, t_objectconstraint, t_objecteffort, t_objectfiles, t_objectmetrics,
    t_objectproblems, t_objectproperties, t_objectrequires, t_objectresource, t_objectrisks,
    t_objectscenarios, t_objectstate, t_objectsysml, t_objecttag, t_objecttests, t_objecttrx,
    t_objecttxlation, t_objecttypes, t_ocf, t_ooa_config, t_op, t_operation, t_operationconstraint,
    t_operationparams, t_operationposts, t_operationpres, t_operationtag, t_package, t_packagetags,
    t_palette, t_paletteitem, t_phase, t_primitives, t_problemtypes, t_projectroles, t_propertytypes,
    t_propsysml, t_requiretypes, t_resource, t_resources, t_risktypes, t_roleconstraint, t_rtf, t_rtfreport,
    t_rules, t_scenariotypes, t_script, t_secgroup, t_secgrouppermission, t_seclocks, t_secpermission,
    t_secpolicies, t_secuser, t_secusergroup, t_secuserpermission, t_seqmessage, t_sequencediagram,
    t_snapshot, t_statediag_links, t_statediagram, t_statediagram_objs, t_statustypes, t_stereotype,
    /// <summary>
    /// t_taggedValue and t_taggedvalue are two members as well, so a parse that ignores case cannot
    /// tell which one is meant.
    /// </summary>
    t_stereotypes, t_supertag, t_taggedValue, t_taggedvalue, t_task, t_tasks, t_tcf, t_template,
    t_testclass, t_testplans, t_testtypes, t_trxtypes, t_umlpattern, t_version, t_worddocument, t_wpnodes,
    /// <summary>
    /// usys_system is the last table name; the marker names after it keep counting from its value
    /// plus one.
    /// </summary>
    t_wpnodevalues, t_xref, t_xrefextension, t_xrefsystem, t_xrefuser, usys_system,

    // Names below are no EA table names; callers use them as markers or under other spellings.
    Activity, Actor, Anchor, Association, Attribute, AttributeTag, BEHAVIOR, BPMNCollaboration,
    BPMNDataObject, BPMNError, BPMNEvent, BPMNMessage, BPMNModel, BuildingBlocks, Connector, ConnectorBase,
    ConnectorConstraint, Default, Diagram, DiagramLinks, DiagramObject, DiagramObjects, Document, EaXref,
    Element, FileName, ISSUE, InstanceOfSpecification, Invalid, METHOD, MODEL, OBJECT, OPERATION,
    /// <summary>
    /// OBJECT and Object, OPERATION and Operation, PACKAGE and Package, PARAMETER and Parameter
    /// each form pairs of distinct members.
    /// </summary>
    OPERATIONS, Object, ObjectConstraint, ObjectNode, ObjectProperties, Operation, OperationTag, PACKAGE,
    PARAMETER, Package, PackageProperties, Parameter, ParameterConstraint, ProductionWeltaTroElement,
    ProjectionArea, ProjectionElement, PropertyElement, Requirement, RunState, State, Stereotype,
    /// <summary>
    /// T_ATTRIBUTE and T_Attribute, like T_OBJECT and T_Object further down, are separate members
    /// distinguished by case alone.
    /// </summary>
    StereotypeTableName, TXREF, T_ATTRIBUTE, T_ATTRIBUTECONSTRAINTS, T_ATTRIBUTETAG, T_AUTHORS, T_Attribute,
    T_CARDINALITY, T_CATEGORY, T_CLIENTS, T_COMPLEXITYTYPES, T_CONNECTOR, T_CONNECTORCONSTRAINT,
    T_CONNECTORSYSML, T_CONNECTORTAG, T_CONNECTORTYPE, T_CONNECTORTYPES, T_CONSTANTS, T_CONSTRAINTTYPES,
    T_CONSTSYSMLOBJECTS, T_CONSTSYSMLPROPERTIES, T_CONSTSYSMLRELATIONS, T_DATATYPES, T_DIAGRAM,
    T_DIAGRAMLINKS, T_DIAGRAMOBJECTS, T_DIAGRAMTYPES, T_DOCUMENT, T_ECF, T_EFFORTTYPES, T_ELEMENTSYSML,
    T_FILES, T_GENOPT, T_GLOSSARY, T_HTML, T_IMAGE, T_IMPLEMENT, T_INFOSYSML, T_ISSUES, T_LISTS,
    T_MAINTTYPES, T_METHOD, T_METRICTYPES, T_NOTE, T_OBJECT, T_OBJECTCONSTRAINT, T_OBJECTEFFORT,
    T_OBJECTFILES, T_OBJECTMETRICS, T_OBJECTPROBLEMS, T_OBJECTPROPERTIES, T_OBJECTREQUIRES,
    T_OBJECTRESOURCE, T_OBJECTRISKS, T_OBJECTSCENARIOS, T_OBJECTSYSML, T_OBJECTTESTS, T_OBJECTTRX,
    T_OBJECTTYPES, T_OCF, T_OPERATION, T_OPERATIONPARAMS, T_OPERATIONPOSTS, T_OPERATIONPRES, T_OPERATIONTAG,
    T_Object, T_PACKAGE, T_PALETTE, T_PALETTEITEM, T_PHASE, T_PRIMITIVES, T_PROBLEMTYPES, T_PROJECTROLES,
    T_PROPERTYTYPES, T_PROPSYSML, T_REQUIRETYPES, T_RESOURCES, T_RISKTYPES, T_ROLECONSTRAINT, T_RTF,
    T_RTFREPORT, T_RULES, T_SCENARIOTYPES, T_SCRIPT, T_SECGROUP, T_SECGROUPPERMISSION, T_SECLOCKS,
    T_SECPERMISSION, T_SECPOLICIES, T_SECUSER, T_SECUSERGROUP, T_SECUSERPERMISSION, T_SFETAILS, T_SNAPSHOT,
    T_STATUSTYPES, T_STEREOTYPES, T_TAGGEDVALUE, T_TASKS, T_TCF, T_TEMPLATE, T_TESTCLASS, T_TESTPLANS,
    T_TESTTYPES, T_TRXTYPES, T_UMLPATTERN, T_VERSION, T_XREF, T_XREFSYSTEM, T_XREFUSER, TaggedValue,
    /// <summary>
    /// TxRef here and TXREF above, like Xref and xref below, are distinct members.
    /// </summary>
    TaggedValueTableName, Task, TransactionDetails, TxRef, UMLCLASS, UMLDIAGRAM, UMLINSERTFRAGMENTPARAMETER,
    UMLINSTANCE, UMLMODEL, UMLOCLSTSATETRANSITIONS, UMLPACKAGE, UMLPARAMETERS, UMLROWSPECS, UMLSIGNAL,
    UMLSTEREOTYPE, UMLTAGGEDVALUE, UML_ELEMENT_RECIVE, UML_ITEM_REALIZES, UNKNOWN, USYS_SYSTEM, Undefined,
    /// <summary>
    /// xref is the last member, so names appended after it leave every existing value unchanged.
    /// </summary>
    UseCase, Xref, diagramobjectsTableName, xref,
}
