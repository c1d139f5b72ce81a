-- Empty EA model for MySQL/MariaDB: the same tables and columns as EABase.sql (the .qea form), with types in
-- MySQL form; key columns are VARCHAR(255), the others TEXT as there. No rows.
-- Columns that are not EA's own are named by SQL given in the code and are marked "-- code".
-- Build: mariadb <database> < EABase.MySql.sql
CREATE TABLE t_package (Package_ID INT AUTO_INCREMENT PRIMARY KEY, Name TEXT, Parent_ID INT DEFAULT 0,
  CreatedDate TEXT, ModifiedDate TEXT, Notes TEXT, ea_guid TEXT, XMLPath TEXT, IsControlled INT DEFAULT 0,
  LastLoadDate TEXT, LastSaveDate TEXT, Version TEXT, Protected INT DEFAULT 0, PkgOwner TEXT, UMLVersion TEXT,
  UseDTD INT DEFAULT 0, LogXML INT DEFAULT 0, CodePath TEXT, Namespace TEXT, TPos INT, PackageFlags TEXT,
  BatchSave INT, BatchLoad INT);
CREATE TABLE t_object (Object_ID INT AUTO_INCREMENT PRIMARY KEY, Object_Type TEXT, Diagram_ID INT DEFAULT 0,
  Name TEXT, Alias TEXT, Author TEXT, Version TEXT DEFAULT '1.0', Note TEXT, Package_ID INT DEFAULT 0,
  Stereotype TEXT, NType INT DEFAULT 0, Complexity TEXT DEFAULT '2', Effort INT DEFAULT 0, Style TEXT,
  Backcolor INT DEFAULT 0, BorderStyle INT DEFAULT 0, BorderWidth INT DEFAULT 0, Fontcolor INT DEFAULT 0,
  Bordercolor INT DEFAULT 0, CreatedDate TEXT, ModifiedDate TEXT, Status TEXT, Abstract TEXT, Tagged INT DEFAULT 0,
  PDATA1 TEXT, PDATA2 TEXT, PDATA3 TEXT, PDATA4 TEXT, PDATA5 TEXT, Concurrency TEXT, Visibility TEXT, Persistence TEXT,
  Cardinality TEXT, GenType TEXT, GenFile TEXT, Header1 TEXT, Header2 TEXT, Phase TEXT, Scope TEXT, GenOption TEXT,
  GenLinks TEXT, Classifier INT, ea_guid TEXT, ParentID INT, RunState TEXT, Classifier_guid TEXT, TPos INT,
  IsRoot INT DEFAULT 0, IsLeaf INT DEFAULT 0, IsSpec INT DEFAULT 0, IsActive INT DEFAULT 0,
  StateFlags TEXT, PackageFlags TEXT, Multiplicity TEXT, StyleEx TEXT, ActionFlags TEXT, EventFlags TEXT);
CREATE TABLE t_objectproperties (PropertyID INT AUTO_INCREMENT PRIMARY KEY, Object_ID INT DEFAULT 0,
  Property TEXT, Value TEXT, Notes TEXT, ea_guid TEXT);
CREATE TABLE t_objectconstraint (Object_ID INT DEFAULT 0, `Constraint` VARCHAR(255), ConstraintType VARCHAR(255),
  Weight DOUBLE DEFAULT 0, Notes TEXT, Status TEXT, PRIMARY KEY (Object_ID, `Constraint`, ConstraintType));
CREATE TABLE t_objectfiles (Object_ID INT DEFAULT 0, FileName VARCHAR(255), Type TEXT, Note TEXT, FileSize TEXT,
  FileDate TEXT, PRIMARY KEY (Object_ID, FileName));
CREATE TABLE t_objectrequires (ReqID INT AUTO_INCREMENT PRIMARY KEY, Object_ID INT DEFAULT 0, Requirement TEXT,
  ReqType TEXT, Status TEXT, Notes TEXT, Stability TEXT, Difficulty TEXT, Priority TEXT, LastUpdate TEXT);
CREATE TABLE t_objectscenarios (Object_ID INT DEFAULT 0, Scenario VARCHAR(255), ScenarioType TEXT, EValue DOUBLE DEFAULT 0,
  Notes TEXT, ea_guid TEXT, XMLContent TEXT, PRIMARY KEY (Object_ID, Scenario));
CREATE TABLE t_objecttests (Object_ID INT DEFAULT 0, Test VARCHAR(255), TestClass INT NOT NULL DEFAULT 0, TestType TEXT,
  Notes TEXT, InputData TEXT, AcceptanceCriteria TEXT, Status TEXT, DateRun TEXT, Results TEXT, RunBy TEXT, CheckBy TEXT,
  PRIMARY KEY (Object_ID, Test, TestClass));
CREATE TABLE t_attribute (Object_ID INT DEFAULT 0, Name TEXT, Scope TEXT, Stereotype TEXT, Containment TEXT,
  IsStatic INT DEFAULT 0, IsCollection INT DEFAULT 0, IsOrdered INT DEFAULT 0, AllowDuplicates INT DEFAULT 0,
  LowerBound TEXT, UpperBound TEXT, Container TEXT, Notes TEXT, Derived TEXT, ID INT AUTO_INCREMENT PRIMARY KEY,
  Pos INT, GenOption TEXT, Length INT, `Precision` INT, Scale INT, Const INT, Style TEXT,
  Classifier TEXT, `Default` TEXT, Type TEXT, ea_guid TEXT, StyleEx TEXT);
CREATE TABLE t_attributetag (PropertyID INT AUTO_INCREMENT PRIMARY KEY, ElementID INT, Property TEXT,
  VALUE TEXT, NOTES TEXT, ea_guid TEXT);
CREATE TABLE t_attributeconstraints (Object_ID INT DEFAULT 0, `Constraint` VARCHAR(255), AttName TEXT, Type TEXT,
  Notes TEXT, ID INT, PRIMARY KEY (ID, `Constraint`));
CREATE TABLE t_operation (OperationID INT AUTO_INCREMENT PRIMARY KEY, Object_ID INT DEFAULT 0, Name TEXT,
  Scope TEXT, Type TEXT, ReturnArray TEXT, Stereotype TEXT, IsStatic TEXT, Concurrency TEXT, Notes TEXT, Behaviour TEXT,
  Abstract TEXT, GenOption TEXT, Synchronized TEXT, Pos INT, Const INT, Style TEXT, Pure INT NOT NULL DEFAULT 0,
  Throws TEXT, Classifier TEXT, Code TEXT, IsRoot INT DEFAULT 0, IsLeaf INT DEFAULT 0, IsQuery INT DEFAULT 0,
  StateFlags TEXT, ea_guid TEXT, StyleEx TEXT);
CREATE TABLE t_operationparams (OperationID INT DEFAULT 0, Name VARCHAR(255), Type TEXT, `Default` TEXT, Notes TEXT,
  Pos INT, Const INT DEFAULT 0, Style TEXT, Kind TEXT, Classifier TEXT, ea_guid TEXT, StyleEx TEXT,
  PRIMARY KEY (OperationID, Name));
CREATE TABLE t_operationpres (OperationID INT DEFAULT 0, PreCondition VARCHAR(255), Type TEXT, Notes TEXT,
  PRIMARY KEY (OperationID, PreCondition));
CREATE TABLE t_operationtag (PropertyID INT AUTO_INCREMENT PRIMARY KEY, ElementID INT, Property TEXT,
  VALUE TEXT, NOTES TEXT, ea_guid TEXT);
CREATE TABLE t_connector (Connector_ID INT AUTO_INCREMENT PRIMARY KEY, Name TEXT, Direction TEXT, Notes TEXT,
  Connector_Type TEXT, SubType TEXT, SourceCard TEXT, SourceAccess TEXT, SourceElement TEXT, DestCard TEXT,
  DestAccess TEXT, DestElement TEXT, SourceRole TEXT, SourceRoleType TEXT, SourceRoleNote TEXT, SourceContainment TEXT,
  SourceIsAggregate INT DEFAULT 0, SourceIsOrdered INT DEFAULT 0, SourceQualifier TEXT, DestRole TEXT,
  DestRoleType TEXT, DestRoleNote TEXT, DestContainment TEXT, DestIsAggregate INT DEFAULT 0,
  DestIsOrdered INT DEFAULT 0, DestQualifier TEXT, Start_Object_ID INT DEFAULT 0, End_Object_ID INT DEFAULT 0,
  Top_Start_Label TEXT, Top_Mid_Label TEXT, Top_End_Label TEXT, Btm_Start_Label TEXT, Btm_Mid_Label TEXT,
  Btm_End_Label TEXT, Start_Edge INT DEFAULT 0, End_Edge INT DEFAULT 0, PtStartX INT DEFAULT 0,
  PtStartY INT DEFAULT 0, PtEndX INT DEFAULT 0, PtEndY INT DEFAULT 0, SeqNo INT DEFAULT 0,
  HeadStyle INT DEFAULT 0, LineStyle INT DEFAULT 0, RouteStyle INT DEFAULT 0, IsBold INT DEFAULT 0,
  LineColor INT DEFAULT 0, Stereotype TEXT, VirtualInheritance TEXT, LinkAccess TEXT, PDATA1 TEXT, PDATA2 TEXT,
  PDATA3 TEXT, PDATA4 TEXT, PDATA5 TEXT, DiagramID INT DEFAULT 0, ea_guid TEXT, SourceConstraint TEXT,
  DestConstraint TEXT, SourceIsNavigable INT DEFAULT 0, DestIsNavigable INT DEFAULT 0, IsRoot INT DEFAULT 0,
  IsLeaf INT DEFAULT 0, IsSpec INT DEFAULT 0, SourceChangeable TEXT, DestChangeable TEXT, SourceTS TEXT,
  DestTS TEXT, StateFlags TEXT, ActionFlags TEXT, IsSignal INT DEFAULT 0, IsStimulus INT DEFAULT 0,
  DispatchAction TEXT, Target2 INT, StyleEx TEXT, SourceStereotype TEXT, DestStereotype TEXT, SourceStyle TEXT,
  DestStyle TEXT, EventFlags TEXT,
  Connector_Guid TEXT, Object_ID INT); -- code: SqlFactoryBase owner lookup and GetConnectorIdByConnectorGuid
CREATE TABLE t_connectortag (PropertyID INT AUTO_INCREMENT PRIMARY KEY, ElementID INT, Property TEXT,
  VALUE TEXT, NOTES TEXT, ea_guid TEXT);
CREATE TABLE t_connectorconstraint (ConnectorID INT DEFAULT 0, `Constraint` VARCHAR(255), ConstraintType TEXT, Notes TEXT,
  PRIMARY KEY (ConnectorID, `Constraint`));
CREATE TABLE t_diagram (Diagram_ID INT AUTO_INCREMENT PRIMARY KEY, Package_ID INT DEFAULT 1, ParentID INT DEFAULT 0,
  Diagram_Type TEXT, Name TEXT, Version TEXT DEFAULT '1.0', Author TEXT, ShowDetails INT DEFAULT 0, Notes TEXT,
  Stereotype TEXT, AttPub INT NOT NULL DEFAULT 1, AttPri INT NOT NULL DEFAULT 1, AttPro INT NOT NULL DEFAULT 1,
  Orientation TEXT DEFAULT 'P', cx INT DEFAULT 0, cy INT DEFAULT 0, Scale INT DEFAULT 100, CreatedDate TEXT,
  ModifiedDate TEXT, HTMLPath TEXT, ShowForeign INT NOT NULL DEFAULT 1, ShowBorder INT NOT NULL DEFAULT 1,
  ShowPackageContents INT NOT NULL DEFAULT 1, PDATA TEXT, Locked INT NOT NULL DEFAULT 0, ea_guid TEXT,
  TPos INT, Swimlanes TEXT, StyleEx TEXT);
CREATE TABLE t_diagramobjects (Diagram_ID INT DEFAULT 0, Object_ID INT DEFAULT 0, RectTop INT DEFAULT 0,
  RectLeft INT DEFAULT 0, RectRight INT DEFAULT 0, RectBottom INT DEFAULT 0, Sequence INT DEFAULT 0,
  ObjectStyle TEXT, Instance_ID INT AUTO_INCREMENT PRIMARY KEY);
CREATE TABLE t_diagramlinks (DiagramID INT, ConnectorID INT, Geometry TEXT, Style TEXT,
  Hidden INT NOT NULL DEFAULT 0, Path TEXT, Instance_ID INT AUTO_INCREMENT PRIMARY KEY);
CREATE TABLE t_taggedvalue (PropertyID VARCHAR(255) PRIMARY KEY, ElementID TEXT, BaseClass TEXT, TagValue TEXT, Notes TEXT);
CREATE TABLE t_xref (XrefID VARCHAR(255) PRIMARY KEY, Name TEXT, Type TEXT, Visibility TEXT, Namespace TEXT, Requirement TEXT,
  `Constraint` TEXT, Behavior TEXT, `Partition` TEXT, Description TEXT, Client TEXT, Supplier TEXT, Link TEXT);
CREATE TABLE t_xrefsystem (XrefID VARCHAR(255) PRIMARY KEY, Name TEXT, Type TEXT, Visibility TEXT, Namespace TEXT,
  Requirement TEXT, `Constraint` TEXT, Behavior TEXT, `Partition` TEXT, Description TEXT, Client TEXT, Supplier TEXT,
  Link TEXT, ToolID TEXT);
CREATE TABLE t_stereotypes (Stereotype VARCHAR(255), AppliesTo VARCHAR(255), Description TEXT, MFEnabled INT DEFAULT 0, MFPath TEXT,
  Metafile LONGBLOB, Style TEXT, ea_guid TEXT, VisualType TEXT, PRIMARY KEY (AppliesTo, Stereotype));
CREATE TABLE t_document (DocID VARCHAR(255) PRIMARY KEY, DocName TEXT, Notes TEXT, Style TEXT, ElementID TEXT, ElementType TEXT,
  StrContent TEXT, BinContent LONGBLOB, DocType TEXT, Author TEXT, Version TEXT, IsActive INT DEFAULT 1,
  Sequence INT DEFAULT 0, DocDate TEXT,
  ValidationResult TEXT, BinaryData LONGBLOB); -- code: 047 EaProfileReader
CREATE TABLE t_root (taggedvalue TEXT); -- code: 047 EaProfileReader
CREATE TABLE t_image (ImageID INT AUTO_INCREMENT PRIMARY KEY, Name TEXT, Type TEXT, Image LONGBLOB);
CREATE TABLE t_glossary (Term TEXT, Type TEXT, Meaning TEXT, GlossaryID INT AUTO_INCREMENT PRIMARY KEY,
  ea_guid TEXT); -- code: ea_guid, SqlFactoryBase owner lookup
CREATE TABLE t_trxtypes (Description TEXT, NumericWeight DOUBLE DEFAULT 1, Notes TEXT, TRX TEXT,
  TRX_ID INT AUTO_INCREMENT PRIMARY KEY, Style TEXT);
CREATE TABLE t_statustypes (Status VARCHAR(255) PRIMARY KEY, Description TEXT);
CREATE TABLE t_script (ScriptID INT AUTO_INCREMENT PRIMARY KEY, ScriptCategory TEXT, ScriptName TEXT,
  ScriptAuthor TEXT, Notes TEXT, Script TEXT);
CREATE TABLE t_scenariotypes (ScenarioType VARCHAR(255) PRIMARY KEY, Description TEXT, NumericWeight DOUBLE DEFAULT 1, Notes TEXT,
  scenariotype_guid TEXT); -- code: scenariotype_guid, SqlFactoryBase.Insert
CREATE TABLE t_requiretypes (Requirement VARCHAR(255) PRIMARY KEY, Description TEXT, NumericWeight DOUBLE DEFAULT 1, Notes TEXT);
CREATE TABLE t_constrainttypes (`Constraint` VARCHAR(255) PRIMARY KEY, Description TEXT, Notes TEXT);
CREATE TABLE t_genopt (AppliesTo TEXT, `Option` TEXT);
CREATE TABLE t_lists (ListID VARCHAR(255) PRIMARY KEY, Category TEXT, Name TEXT, NVal INT, Notes TEXT);
CREATE TABLE t_propertytypes (Property VARCHAR(255) PRIMARY KEY, Description TEXT, Notes TEXT);
CREATE TABLE t_template (TemplateID VARCHAR(255) PRIMARY KEY, TemplateType TEXT, TemplateName TEXT, Notes TEXT, Style TEXT,
  Template TEXT);
CREATE TABLE usys_system (Property VARCHAR(255) PRIMARY KEY, Value TEXT);
CREATE TABLE usys_objectadapterrequirements (ObjectName VARCHAR(255) PRIMARY KEY,
  ObjectRequiresTableReader TEXT); -- code: SqlFactoryBase ObjectRequiresTableReader
