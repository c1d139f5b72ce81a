-- Empty EA model (.qea, SQLite): the EA tables the reader (021), writer and profile reader (047) use,
-- with EA's public column names, types in SQLite form and EA's primary keys; no rows.
-- Columns that are not EA's own are named by SQL given in the code and are marked "-- code".
-- Build: sqlite3 EABase.qea < EABase.sql
PRAGMA page_size = 1024;
CREATE TABLE t_package (Package_ID INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT, Parent_ID INTEGER DEFAULT 0,
  CreatedDate TEXT, ModifiedDate TEXT, Notes TEXT, ea_guid TEXT, XMLPath TEXT, IsControlled INTEGER DEFAULT 0,
  LastLoadDate TEXT, LastSaveDate TEXT, Version TEXT, Protected INTEGER DEFAULT 0, PkgOwner TEXT, UMLVersion TEXT,
  UseDTD INTEGER DEFAULT 0, LogXML INTEGER DEFAULT 0, CodePath TEXT, Namespace TEXT, TPos INTEGER, PackageFlags TEXT,
  BatchSave INTEGER, BatchLoad INTEGER);
CREATE TABLE t_object (Object_ID INTEGER PRIMARY KEY AUTOINCREMENT, Object_Type TEXT, Diagram_ID INTEGER DEFAULT 0,
  Name TEXT, Alias TEXT, Author TEXT, Version TEXT DEFAULT '1.0', Note TEXT, Package_ID INTEGER DEFAULT 0,
  Stereotype TEXT, NType INTEGER DEFAULT 0, Complexity TEXT DEFAULT '2', Effort INTEGER DEFAULT 0, Style TEXT,
  Backcolor INTEGER DEFAULT 0, BorderStyle INTEGER DEFAULT 0, BorderWidth INTEGER DEFAULT 0, Fontcolor INTEGER DEFAULT 0,
  Bordercolor INTEGER DEFAULT 0, CreatedDate TEXT, ModifiedDate TEXT, Status TEXT, Abstract TEXT, Tagged INTEGER DEFAULT 0,
  PDATA1 TEXT, PDATA2 TEXT, PDATA3 TEXT, PDATA4 TEXT, PDATA5 TEXT, Concurrency TEXT, Visibility TEXT, Persistence TEXT,
  Cardinality TEXT, GenType TEXT, GenFile TEXT, Header1 TEXT, Header2 TEXT, Phase TEXT, Scope TEXT, GenOption TEXT,
  GenLinks TEXT, Classifier INTEGER, ea_guid TEXT, ParentID INTEGER, RunState TEXT, Classifier_guid TEXT, TPos INTEGER,
  IsRoot INTEGER DEFAULT 0, IsLeaf INTEGER DEFAULT 0, IsSpec INTEGER DEFAULT 0, IsActive INTEGER DEFAULT 0,
  StateFlags TEXT, PackageFlags TEXT, Multiplicity TEXT, StyleEx TEXT, ActionFlags TEXT, EventFlags TEXT);
CREATE TABLE t_objectproperties (PropertyID INTEGER PRIMARY KEY AUTOINCREMENT, Object_ID INTEGER DEFAULT 0,
  Property TEXT, Value TEXT, Notes TEXT, ea_guid TEXT);
CREATE TABLE t_objectconstraint (Object_ID INTEGER DEFAULT 0, "Constraint" TEXT, ConstraintType TEXT,
  Weight REAL DEFAULT 0, Notes TEXT, Status TEXT, PRIMARY KEY (Object_ID, "Constraint", ConstraintType));
CREATE TABLE t_objectfiles (Object_ID INTEGER DEFAULT 0, FileName TEXT, Type TEXT, Note TEXT, FileSize TEXT,
  FileDate TEXT, PRIMARY KEY (Object_ID, FileName));
CREATE TABLE t_objectrequires (ReqID INTEGER PRIMARY KEY AUTOINCREMENT, Object_ID INTEGER DEFAULT 0, Requirement TEXT,
  ReqType TEXT, Status TEXT, Notes TEXT, Stability TEXT, Difficulty TEXT, Priority TEXT, LastUpdate TEXT);
CREATE TABLE t_objectscenarios (Object_ID INTEGER DEFAULT 0, Scenario TEXT, ScenarioType TEXT, EValue REAL DEFAULT 0,
  Notes TEXT, ea_guid TEXT, XMLContent TEXT, PRIMARY KEY (Object_ID, Scenario));
CREATE TABLE t_objecttests (Object_ID INTEGER DEFAULT 0, Test TEXT, TestClass INTEGER NOT NULL DEFAULT 0, TestType TEXT,
  Notes TEXT, InputData TEXT, AcceptanceCriteria TEXT, Status TEXT, DateRun TEXT, Results TEXT, RunBy TEXT, CheckBy TEXT,
  PRIMARY KEY (Object_ID, Test, TestClass));
CREATE TABLE t_attribute (Object_ID INTEGER DEFAULT 0, Name TEXT, Scope TEXT, Stereotype TEXT, Containment TEXT,
  IsStatic INTEGER DEFAULT 0, IsCollection INTEGER DEFAULT 0, IsOrdered INTEGER DEFAULT 0, AllowDuplicates INTEGER DEFAULT 0,
  LowerBound TEXT, UpperBound TEXT, Container TEXT, Notes TEXT, Derived TEXT, ID INTEGER PRIMARY KEY AUTOINCREMENT,
  Pos INTEGER, GenOption TEXT, Length INTEGER, Precision INTEGER, Scale INTEGER, Const INTEGER, Style TEXT,
  Classifier TEXT, "Default" TEXT, Type TEXT, ea_guid TEXT, StyleEx TEXT);
CREATE TABLE t_attributetag (PropertyID INTEGER PRIMARY KEY AUTOINCREMENT, ElementID INTEGER, Property TEXT,
  VALUE TEXT, NOTES TEXT, ea_guid TEXT);
CREATE TABLE t_attributeconstraints (Object_ID INTEGER DEFAULT 0, "Constraint" TEXT, AttName TEXT, Type TEXT,
  Notes TEXT, ID INTEGER, PRIMARY KEY (ID, "Constraint"));
CREATE TABLE t_operation (OperationID INTEGER PRIMARY KEY AUTOINCREMENT, Object_ID INTEGER DEFAULT 0, Name TEXT,
  Scope TEXT, Type TEXT, ReturnArray TEXT, Stereotype TEXT, IsStatic TEXT, Concurrency TEXT, Notes TEXT, Behaviour TEXT,
  Abstract TEXT, GenOption TEXT, Synchronized TEXT, Pos INTEGER, Const INTEGER, Style TEXT, Pure INTEGER NOT NULL DEFAULT 0,
  Throws TEXT, Classifier TEXT, Code TEXT, IsRoot INTEGER DEFAULT 0, IsLeaf INTEGER DEFAULT 0, IsQuery INTEGER DEFAULT 0,
  StateFlags TEXT, ea_guid TEXT, StyleEx TEXT);
CREATE TABLE t_operationparams (OperationID INTEGER DEFAULT 0, Name TEXT, Type TEXT, "Default" TEXT, Notes TEXT,
  Pos INTEGER, Const INTEGER DEFAULT 0, Style TEXT, Kind TEXT, Classifier TEXT, ea_guid TEXT, StyleEx TEXT,
  PRIMARY KEY (OperationID, Name));
CREATE TABLE t_operationpres (OperationID INTEGER DEFAULT 0, PreCondition TEXT, Type TEXT, Notes TEXT,
  PRIMARY KEY (OperationID, PreCondition));
CREATE TABLE t_operationtag (PropertyID INTEGER PRIMARY KEY AUTOINCREMENT, ElementID INTEGER, Property TEXT,
  VALUE TEXT, NOTES TEXT, ea_guid TEXT);
CREATE TABLE t_connector (Connector_ID INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT, Direction TEXT, Notes TEXT,
  Connector_Type TEXT, SubType TEXT, SourceCard TEXT, SourceAccess TEXT, SourceElement TEXT, DestCard TEXT,
  DestAccess TEXT, DestElement TEXT, SourceRole TEXT, SourceRoleType TEXT, SourceRoleNote TEXT, SourceContainment TEXT,
  SourceIsAggregate INTEGER DEFAULT 0, SourceIsOrdered INTEGER DEFAULT 0, SourceQualifier TEXT, DestRole TEXT,
  DestRoleType TEXT, DestRoleNote TEXT, DestContainment TEXT, DestIsAggregate INTEGER DEFAULT 0,
  DestIsOrdered INTEGER DEFAULT 0, DestQualifier TEXT, Start_Object_ID INTEGER DEFAULT 0, End_Object_ID INTEGER DEFAULT 0,
  Top_Start_Label TEXT, Top_Mid_Label TEXT, Top_End_Label TEXT, Btm_Start_Label TEXT, Btm_Mid_Label TEXT,
  Btm_End_Label TEXT, Start_Edge INTEGER DEFAULT 0, End_Edge INTEGER DEFAULT 0, PtStartX INTEGER DEFAULT 0,
  PtStartY INTEGER DEFAULT 0, PtEndX INTEGER DEFAULT 0, PtEndY INTEGER DEFAULT 0, SeqNo INTEGER DEFAULT 0,
  HeadStyle INTEGER DEFAULT 0, LineStyle INTEGER DEFAULT 0, RouteStyle INTEGER DEFAULT 0, IsBold INTEGER DEFAULT 0,
  LineColor INTEGER DEFAULT 0, Stereotype TEXT, VirtualInheritance TEXT, LinkAccess TEXT, PDATA1 TEXT, PDATA2 TEXT,
  PDATA3 TEXT, PDATA4 TEXT, PDATA5 TEXT, DiagramID INTEGER DEFAULT 0, ea_guid TEXT, SourceConstraint TEXT,
  DestConstraint TEXT, SourceIsNavigable INTEGER DEFAULT 0, DestIsNavigable INTEGER DEFAULT 0, IsRoot INTEGER DEFAULT 0,
  IsLeaf INTEGER DEFAULT 0, IsSpec INTEGER DEFAULT 0, SourceChangeable TEXT, DestChangeable TEXT, SourceTS TEXT,
  DestTS TEXT, StateFlags TEXT, ActionFlags TEXT, IsSignal INTEGER DEFAULT 0, IsStimulus INTEGER DEFAULT 0,
  DispatchAction TEXT, Target2 INTEGER, StyleEx TEXT, SourceStereotype TEXT, DestStereotype TEXT, SourceStyle TEXT,
  DestStyle TEXT, EventFlags TEXT,
  Connector_Guid TEXT, Object_ID INTEGER); -- code: SqlFactoryBase owner lookup and GetConnectorIdByConnectorGuid
CREATE TABLE t_connectortag (PropertyID INTEGER PRIMARY KEY AUTOINCREMENT, ElementID INTEGER, Property TEXT,
  VALUE TEXT, NOTES TEXT, ea_guid TEXT);
CREATE TABLE t_connectorconstraint (ConnectorID INTEGER DEFAULT 0, "Constraint" TEXT, ConstraintType TEXT, Notes TEXT,
  PRIMARY KEY (ConnectorID, "Constraint"));
CREATE TABLE t_diagram (Diagram_ID INTEGER PRIMARY KEY AUTOINCREMENT, Package_ID INTEGER DEFAULT 1, ParentID INTEGER DEFAULT 0,
  Diagram_Type TEXT, Name TEXT, Version TEXT DEFAULT '1.0', Author TEXT, ShowDetails INTEGER DEFAULT 0, Notes TEXT,
  Stereotype TEXT, AttPub INTEGER NOT NULL DEFAULT 1, AttPri INTEGER NOT NULL DEFAULT 1, AttPro INTEGER NOT NULL DEFAULT 1,
  Orientation TEXT DEFAULT 'P', cx INTEGER DEFAULT 0, cy INTEGER DEFAULT 0, Scale INTEGER DEFAULT 100, CreatedDate TEXT,
  ModifiedDate TEXT, HTMLPath TEXT, ShowForeign INTEGER NOT NULL DEFAULT 1, ShowBorder INTEGER NOT NULL DEFAULT 1,
  ShowPackageContents INTEGER NOT NULL DEFAULT 1, PDATA TEXT, Locked INTEGER NOT NULL DEFAULT 0, ea_guid TEXT,
  TPos INTEGER, Swimlanes TEXT, StyleEx TEXT);
CREATE TABLE t_diagramobjects (Diagram_ID INTEGER DEFAULT 0, Object_ID INTEGER DEFAULT 0, RectTop INTEGER DEFAULT 0,
  RectLeft INTEGER DEFAULT 0, RectRight INTEGER DEFAULT 0, RectBottom INTEGER DEFAULT 0, Sequence INTEGER DEFAULT 0,
  ObjectStyle TEXT, Instance_ID INTEGER PRIMARY KEY AUTOINCREMENT);
CREATE TABLE t_diagramlinks (DiagramID INTEGER, ConnectorID INTEGER, Geometry TEXT, Style TEXT,
  Hidden INTEGER NOT NULL DEFAULT 0, Path TEXT, Instance_ID INTEGER PRIMARY KEY AUTOINCREMENT);
CREATE TABLE t_taggedvalue (PropertyID TEXT PRIMARY KEY, ElementID TEXT, BaseClass TEXT, TagValue TEXT, Notes TEXT);
CREATE TABLE t_xref (XrefID TEXT PRIMARY KEY, Name TEXT, Type TEXT, Visibility TEXT, Namespace TEXT, Requirement TEXT,
  "Constraint" TEXT, Behavior TEXT, "Partition" TEXT, Description TEXT, Client TEXT, Supplier TEXT, Link TEXT);
CREATE TABLE t_xrefsystem (XrefID TEXT PRIMARY KEY, Name TEXT, Type TEXT, Visibility TEXT, Namespace TEXT,
  Requirement TEXT, "Constraint" TEXT, Behavior TEXT, "Partition" TEXT, Description TEXT, Client TEXT, Supplier TEXT,
  Link TEXT, ToolID TEXT);
CREATE TABLE t_stereotypes (Stereotype TEXT, AppliesTo TEXT, Description TEXT, MFEnabled INTEGER DEFAULT 0, MFPath TEXT,
  Metafile BLOB, Style TEXT, ea_guid TEXT, VisualType TEXT, PRIMARY KEY (AppliesTo, Stereotype));
CREATE TABLE t_document (DocID TEXT PRIMARY KEY, DocName TEXT, Notes TEXT, Style TEXT, ElementID TEXT, ElementType TEXT,
  StrContent TEXT, BinContent BLOB, DocType TEXT, Author TEXT, Version TEXT, IsActive INTEGER DEFAULT 1,
  Sequence INTEGER DEFAULT 0, DocDate TEXT,
  ValidationResult TEXT, BinaryData BLOB); -- code: 047 EaProfileReader
CREATE TABLE t_root (taggedvalue TEXT); -- code: 047 EaProfileReader
CREATE TABLE t_image (ImageID INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT, Type TEXT, Image BLOB);
CREATE TABLE t_glossary (Term TEXT, Type TEXT, Meaning TEXT, GlossaryID INTEGER PRIMARY KEY AUTOINCREMENT,
  ea_guid TEXT); -- code: ea_guid, SqlFactoryBase owner lookup
CREATE TABLE t_trxtypes (Description TEXT, NumericWeight REAL DEFAULT 1, Notes TEXT, TRX TEXT,
  TRX_ID INTEGER PRIMARY KEY AUTOINCREMENT, Style TEXT);
CREATE TABLE t_statustypes (Status TEXT PRIMARY KEY, Description TEXT);
CREATE TABLE t_script (ScriptID INTEGER PRIMARY KEY AUTOINCREMENT, ScriptCategory TEXT, ScriptName TEXT,
  ScriptAuthor TEXT, Notes TEXT, Script TEXT);
CREATE TABLE t_scenariotypes (ScenarioType TEXT PRIMARY KEY, Description TEXT, NumericWeight REAL DEFAULT 1, Notes TEXT,
  scenariotype_guid TEXT); -- code: scenariotype_guid, SqlFactoryBase.Insert
CREATE TABLE t_requiretypes (Requirement TEXT PRIMARY KEY, Description TEXT, NumericWeight REAL DEFAULT 1, Notes TEXT);
CREATE TABLE t_constrainttypes ("Constraint" TEXT PRIMARY KEY, Description TEXT, Notes TEXT);
CREATE TABLE t_genopt (AppliesTo TEXT, Option TEXT);
CREATE TABLE t_lists (ListID TEXT PRIMARY KEY, Category TEXT, Name TEXT, NVal INTEGER, Notes TEXT);
CREATE TABLE t_propertytypes (Property TEXT PRIMARY KEY, Description TEXT, Notes TEXT);
CREATE TABLE t_template (TemplateID TEXT PRIMARY KEY, TemplateType TEXT, TemplateName TEXT, Notes TEXT, Style TEXT,
  Template TEXT);
CREATE TABLE usys_system (Property TEXT PRIMARY KEY, Value TEXT);
