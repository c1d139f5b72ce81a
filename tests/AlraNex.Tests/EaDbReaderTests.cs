/*
 * Builds small .qeax SQLite model files by copying the EABase.qea template from the test output
 * folder and inserting rows. It then opens them through EaDbConnectionProvider and reads them with
 * EaDbWholeModelReader, checking the package tree, owned elements, references and errors the
 * reader reports. CreateModel gives every test the same base: root package Model (Package_ID 1),
 * sub package Sub (Package_ID 2) whose element row shares the Sub guid, MyClass in Model and Inner
 * in Sub. Tests that need more rows open the file with their own SQLiteConnection and dispose it
 * before the provider opens the file. Other tests cover connection-string handling, one SQL
 * factory statement and the tagged-value type parser.
 */
using System.Data.SQLite;
using System.IO;
using System.Linq;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Converter.MyUmlAndEa;
using MelteBex.WeltaTro.Facade;
using Xunit;

namespace AlraNex.Tests;

public class EaDbReaderTests
{
   /// <summary>
   /// Guids written into the ea_guid columns by CreateModel; they are internal so other test
   /// classes can look up the same elements, as EaConnectorTests does with InnerGuid.
   /// </summary>
   internal const string RootGuid = "{11111111-1111-1111-1111-111111111111}";
   internal const string ClassGuid = "{22222222-2222-2222-2222-222222222222}";
   /// <summary>
   /// SubGuid goes both into the t_package row and into the package's t_object row (Object_ID 2),
   /// so the package and its element row share one identity.
   /// </summary>
   internal const string SubGuid = "{33333333-3333-3333-3333-333333333333}";
   internal const string InnerGuid = "{44444444-4444-4444-4444-444444444444}";

   /// <summary>A .qeax from the shipped empty template with a root package, a sub package and two classes.</summary>
   internal static string CreateModel(string className = "MyClass")
   {
      // Each call gets a fresh temporary directory, so no two tests write to the same model file.
      var path = Path.Combine(Directory.CreateTempSubdirectory().FullName, "model.qeax");
      // File.Copy throws if the target already exists, which the fresh directory rules out; the
      // template has to be deployed next to the test binaries under AppContext.BaseDirectory.
      File.Copy(Path.Combine(System.AppContext.BaseDirectory, "EABase.qea"), path);
      // The .qeax is a SQLite database, so System.Data.SQLite can open it directly for seeding.
      using var connection = new SQLiteConnection($"Data Source={path}");
      connection.Open();
      using var command = connection.CreateCommand();
      // One command runs all five inserts. Package_ID 1 with Parent_ID 0 is the root. Sub also
      // gets a t_object row of type Package whose PDATA1 '2' matches its Package_ID, and that row
      // sits in package 1.
      command.CommandText = """
         INSERT INTO t_package (Package_ID, Name, Parent_ID, ea_guid) VALUES (1, 'Model', 0, @root);
         INSERT INTO t_package (Package_ID, Name, Parent_ID, ea_guid) VALUES (2, 'Sub', 1, @sub);
         INSERT INTO t_object (Object_ID, Object_Type, Name, Package_ID, ea_guid, PDATA1) VALUES (1, 'Class', @name, 1, @class, NULL);
         INSERT INTO t_object (Object_ID, Object_Type, Name, Package_ID, ea_guid, PDATA1) VALUES (2, 'Package', 'Sub', 1, @sub, '2');
         INSERT INTO t_object (Object_ID, Object_Type, Name, Package_ID, ea_guid, PDATA1) VALUES (3, 'Class', 'Inner', 2, @inner, NULL);
         """;
      // The values go in as parameters, so className may hold any text, quotes included.
      command.Parameters.AddWithValue("@root", RootGuid);
      command.Parameters.AddWithValue("@sub", SubGuid);
      command.Parameters.AddWithValue("@name", className);
      command.Parameters.AddWithValue("@class", ClassGuid);
      command.Parameters.AddWithValue("@inner", InnerGuid);
      command.ExecuteNonQuery();
      // The command and connection are disposed on return, so the file is closed before a caller
      // opens it again.
      return path;
   }

   [Fact]
   public void QeaxFileIsReadWithItsPackageTree()
   {
      // A bare file path resolves to the SQLite provider name asserted below.
      var info = EaDbConnectionProvider.ResolveConnectionString(CreateModel(), false);
      Assert.Equal("System.Data.Sqlite", info.ProviderName);
      using var connection = EaDbConnectionProvider.OpenNewDbConnection(info);
      using var reader = new EaDbWholeModelReader(info.ProviderName, connection);

      // Only the Model package is a root. Its owned set holds MyClass and the Sub package element,
      // and both sides are ordered because the test does not rely on the reader's order.
      var root = Assert.Single(reader.GetRootIdentifiers());
      Assert.Equal(Identifier.Create(RootGuid), root);
      Assert.Equal(new[] { ClassGuid, SubGuid }.Order(), reader.GetOwned(root).Select(id => id.Id).Order());
      Assert.Equal(InnerGuid, Assert.Single(reader.GetOwned(Identifier.Create(SubGuid))).Id);
      // Name comes back as CreateModel inserted it into the t_object row.
      Assert.Equal("MyClass", reader.GetObject(Identifier.Create(ClassGuid)).GetProperty("Name", "").Value);
      // An empty error list shows the seeded rows are read without complaint.
      Assert.Empty(reader.GetModelErrors());
   }

   [Fact]
   public void EaModelLoadsIntoTheUmlFacade()
   {
      // The chain the backend uses to load an EA file: reader, EA-to-UML converter, repository, facade.
      var info = EaDbConnectionProvider.ResolveConnectionString(CreateModel(), false);
      using var connection = EaDbConnectionProvider.OpenNewDbConnection(info);
      using var reader = new EaDbWholeModelReader(info.ProviderName, connection);
      // The converter wraps the reader. repository.Read consumes it, GetView turns the result into
      // a view, and the facade is built over that view.
      var repository = IntermediateRepositoryFactory.CreateIntermediateRepository();
      var view = repository.GetView(repository.Read(new ToUmlConverter(reader)));
      var facade = WeltaTroFacadeFactory.CreateFacade(view, false);

      // The root package comes out as an IMyModel, while Sub below stays an IMyPackage.
      var model = Assert.IsAssignableFrom<IMyModel>(Assert.Single(facade.GetRootModelObjects()));
      Assert.Equal("Model", model.Name);
      var inner = Assert.IsAssignableFrom<IMyClass>(facade.GetModelObject(Identifier.Create(InnerGuid)));
      // QualifiedName joins the owner chain with dots: Model, then Sub, then Inner.
      Assert.Equal("Model.Sub.Inner", inner.QualifiedName);
      Assert.IsAssignableFrom<IMyPackage>(facade.GetModelObject(Identifier.Create(SubGuid)));
   }

   [Fact]
   public void FilesOfTwoElementsStayApart()
   {
      // Both classes own a file of the same name and type.
      var path = CreateModel();
      // The block scope disposes this seeding connection before the provider opens the file.
      using (var connection = new SQLiteConnection($"Data Source={path}"))
      {
         connection.Open();
         using var command = connection.CreateCommand();
         // Object_IDs 1 and 3 are MyClass and Inner. The two rows have the same FileName and Type
         // and differ only in Object_ID.
         command.CommandText = "INSERT INTO t_objectfiles (Object_ID, FileName, Type) VALUES (1, 'spec.pdf', 'Local File'), (3, 'spec.pdf', 'Local File');";
         command.ExecuteNonQuery();
      }
      var info = EaDbConnectionProvider.ResolveConnectionString(path, false);
      using var db = EaDbConnectionProvider.OpenNewDbConnection(info);
      using var reader = new EaDbWholeModelReader(info.ProviderName, db);
      // The result is discarded; the call only has to run before the reference lookups below.
      reader.GetRootIdentifiers();

      // Each owner must have exactly one incoming hasFile reference, and that reference's Source
      // is the file object.
      Identifier FileOf(string owner) => Assert.Single(reader.GetInReferences(Identifier.Create(owner)), r => r.GroupName == "hasFile").Source;
      // Two distinct identifiers show that each file is kept as its own object.
      Assert.NotEqual(FileOf(ClassGuid), FileOf(InnerGuid));
      Assert.NotNull(reader.GetObject(FileOf(ClassGuid)));
      Assert.NotNull(reader.GetObject(FileOf(InnerGuid)));
   }

   [Fact]
   public void PackageElementWithItsOwnGuidIsMergedIntoThePackage()
   {
      // The element row of package Sub carries a guid of its own; it is folded into the package.
      const string elementGuid = "{55555555-5555-5555-5555-555555555555}";
      var path = CreateModel();
      using (var connection = new SQLiteConnection($"Data Source={path}"))
      {
         connection.Open();
         using var command = connection.CreateCommand();
         // Object_ID 2 is Sub's element row. It now carries a guid that differs from the SubGuid
         // in the t_package row.
         command.CommandText = "UPDATE t_object SET ea_guid = @guid WHERE Object_ID = 2;";
         command.Parameters.AddWithValue("@guid", elementGuid);
         command.ExecuteNonQuery();
      }
      var info = EaDbConnectionProvider.ResolveConnectionString(path, false);
      using var db = EaDbConnectionProvider.OpenNewDbConnection(info);
      using var reader = new EaDbWholeModelReader(info.ProviderName, db);

      // The root still owns just MyClass and Sub under SubGuid. The element row's own guid yields
      // no object.
      Assert.Equal(new[] { ClassGuid, SubGuid }.Order(), reader.GetOwned(Assert.Single(reader.GetRootIdentifiers())).Select(id => id.Id).Order());
      Assert.Null(reader.GetObject(Identifier.Create(elementGuid)));
   }

   [Fact]
   public void PasswordInAnyLetterCaseIsMaskedInTheShownConnectionString()
   {
      var info = EaDbConnectionProvider.ResolveConnectionString("Provider=SQLOLEDB;password=secret;Data Source=server", true);
      // Only the password value is replaced. The key keeps its lower case, and the other parts and
      // their order stay as given.
      Assert.Equal("Provider=SQLOLEDB;password=#####;Data Source=server", info.Result.ConnectionStringSanitized);
   }

   [Fact]
   public void ModelFileInQuotesWithAProviderNameIsOpened()
   {
      // This overload takes the provider name separately. The path is wrapped in double quotes
      // inside Data Source, and the file must still be found and read.
      var info = EaDbConnectionProvider.ResolveConnectionString("System.Data.Sqlite", $"Data Source=\"{CreateModel()}\"", false);
      using var connection = EaDbConnectionProvider.OpenNewDbConnection(info);
      using var reader = new EaDbWholeModelReader(info.ProviderName, connection);

      Assert.Equal(Identifier.Create(RootGuid), Assert.Single(reader.GetRootIdentifiers()));
   }

   [Fact]
   public void TaggedValuesSupportCheckCountsTheMatchingRows()
   {
      var info = EaDbConnectionProvider.ResolveConnectionString(CreateModel(), false);
      using var connection = EaDbConnectionProvider.OpenNewDbConnection(info);
      using var command = connection.CreateCommand();
      // One t_xref row with the Name and Behavior the statement looks for, so the expected count
      // is 1.
      command.CommandText = "INSERT INTO t_xref (XrefID, Name, Behavior) VALUES ('{X1}', 'TaggedValuesSupport', 'useEnumeration_Ref000');";
      command.ExecuteNonQuery();
      // The factory built for this provider returns the SQL text of the t_xref_TaggedValuesSupport
      // statement, which then runs on the same connection.
      command.CommandText = MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory.SqlFactoryProvider.InitializeFactory(info.ProviderName, connection)
         .ProvideSqlStatement(MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory.SqlStatements.t_xref_TaggedValuesSupport);

      // System.Data.SQLite returns a count as a boxed long, so the expected value is written as
      // 1L; a boxed int 1 would not compare equal.
      Assert.Equal(1L, command.ExecuteScalar());
   }

   [Fact]
   public void ImageWithATextualNameIsRead()
   {
      var path = CreateModel();
      using (var connection = new SQLiteConnection($"Data Source={path}"))
      {
         connection.Open();
         using var command = connection.CreateCommand();
         // x'00' is a one-byte blob, while Name holds plain text that the reader must expose as
         // the image's name.
         command.CommandText = "INSERT INTO t_image (ImageID, Name, Type, Image) VALUES (7, 'logo.png', 'Bitmap', x'00');";
         command.ExecuteNonQuery();
      }
      var info = EaDbConnectionProvider.ResolveConnectionString(path, false);
      using var db = EaDbConnectionProvider.OpenNewDbConnection(info);
      using var reader = new EaDbWholeModelReader(info.ProviderName, db);
      reader.GetRootIdentifiers();

      // The image is looked up by Name among the incoming references of
      // ReferenceData.Instance.Root; the null-conditional skips sources for which GetObject
      // returns null.
      Assert.Single(reader.GetInReferences(ReferenceData.Instance.Root), r => reader.GetObject(r.Source)?.GetProperty("Name", "").Value == "logo.png");
      Assert.Empty(reader.GetModelErrors());
   }

   [Fact]
   public void ClassWithTwoOperationsIsRead()
   {
      // MyClass has op1 with a precondition and op2 returning Inner, with a parameter of type Inner and a tagged value.
      const string op1 = "{55555555-5555-5555-5555-555555555555}", op2 = "{66666666-6666-6666-6666-666666666666}";
      const string param = "{77777777-7777-7777-7777-777777777777}", tag = "{88888888-8888-8888-8888-888888888888}";
      var path = CreateModel();
      using (var connection = new SQLiteConnection($"Data Source={path}"))
      {
         connection.Open();
         using var command = connection.CreateCommand();
         // op1 has Classifier '0' and a precondition. op2 has Classifier '3', which is Inner's
         // Object_ID. The parameter's OperationID 2 and the tag's ElementID 2 both point at op2.
         command.CommandText = """
            INSERT INTO t_operation (OperationID, Object_ID, Name, Type, Classifier, ea_guid) VALUES (1, 1, 'op1', 'void', '0', @op1), (2, 1, 'op2', 'Inner', '3', @op2);
            INSERT INTO t_operationparams (OperationID, Name, Type, Pos, Classifier, ea_guid) VALUES (2, 'p', 'Inner', 0, '3', @param);
            INSERT INTO t_operationtag (PropertyID, ElementID, Property, VALUE, ea_guid) VALUES (1, 2, 'tg', 'v', @tag);
            INSERT INTO t_operationpres (OperationID, PreCondition, Type) VALUES (1, 'x > 0', 'Pre');
            """;
         command.Parameters.AddWithValue("@op1", op1);
         command.Parameters.AddWithValue("@op2", op2);
         command.Parameters.AddWithValue("@param", param);
         command.Parameters.AddWithValue("@tag", tag);
         command.ExecuteNonQuery();
      }
      var info = EaDbConnectionProvider.ResolveConnectionString(path, false);
      using var db = EaDbConnectionProvider.OpenNewDbConnection(info);
      using var reader = new EaDbWholeModelReader(info.ProviderName, db);
      reader.GetRootIdentifiers();

      // Both operations are owned by MyClass.
      Assert.Equal(new[] { op1, op2 }.Order(), reader.GetOwned(Identifier.Create(ClassGuid)).Select(id => id.Id).Order());
      // The Classifier text '3' on op2 resolves to a Classifier reference targeting Inner's guid.
      Assert.Equal(InnerGuid, Assert.Single(reader.GetOutReferences(Identifier.Create(op2), "Classifier")).Target.Id);
      Assert.Equal(tag, Assert.Single(reader.GetOwned(Identifier.Create(op2))).Id);
      // The parameter's Classifier_id reference targets its operation op2, while its Type
      // reference below targets Inner.
      Assert.Equal(op2, Assert.Single(reader.GetOutReferences(Identifier.Create(param), "Classifier_id")).Target.Id);
      // The parameter's name is read from its metadata info tag.
      Assert.Equal("p", reader.GetObject(Identifier.Create(param)).MetaInfo.GetInfoTag("Name"));
      Assert.Equal(InnerGuid, Assert.Single(reader.GetOutReferences(Identifier.Create(param), "Type")).Target.Id);
      Assert.Empty(reader.GetModelErrors());
   }

   [Fact]
   public void TaggedValueTypeSpecGivesEachKeyItsOwnValue()
   {
      // The value attribute holds key=value pairs separated by semicolons inside braces. Each
      // key's value lands in its own field: stereotypes is split on commas into an array, while
      // values stays as one comma-separated string.
      var row = MelteBex.WeltaTro.Adapter.ReadEaProfile.TaggedValueRow.CreateFromTvType(new System.Xml.Linq.XElement("TaggedValueType",
         new System.Xml.Linq.XAttribute("name", "priority"),
         new System.Xml.Linq.XAttribute("value", "{type=Enum;stereotypes=Block,Part;default=Low;values=Low,High}")));

      Assert.Equal(("Enum", "Low", "Low,High"), (row.Type, row.Default, row.Values));
      Assert.Equal(new[] { "Block", "Part" }, row.Stereotypes);
   }
}
