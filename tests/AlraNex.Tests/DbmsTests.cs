/*
 * Reads and diffs an EA model held in a MariaDB server. CreateDbModel drops and recreates the test
 * database, runs the shipped MySQL schema script and inserts the same packages and classes as the
 * file model, with a chosen class name. The first test opens that database through the model
 * source factory and diffs it against the file model. The second checks how an EA database
 * connection string is turned into the driver's form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Internal.Diff;
using AlraNex.ModelSourceConnector;
using AlraNex.ModelSourceConnector.Contract;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration;
using MelteBex.WeltaTro.Contracts;
using Microsoft.Extensions.Logging.Abstractions;
using MySqlConnector;
using Xunit;

namespace AlraNex.Tests;

/// <summary>EA models in MariaDB; .ci/run starts MariaDB and creates the database and user these tests use.</summary>
public class DbmsTests
{
   // Server as "host,port" (the Data Source form of the connection string); ALRANEX_TEST_MARIADB overrides it.
   private static readonly string Server = Environment.GetEnvironmentVariable("ALRANEX_TEST_MARIADB") ?? "127.0.0.1,3306";
   /// <summary>
   /// The database, user and password must match how the server was set up. CreateDbModel drops
   /// this database on every call.
   /// </summary>
   private const string Database = "alranex_test";
   private const string User = "alranex";
   private const string Password = "alranex";

   /// <summary>The model of <see cref="EaDbReaderTests.CreateModel"/> in MariaDB, its schema from the shipped EABase.MySql.sql; returns its connection string.</summary>
   private static string CreateDbModel(string className)
   {
      // A Server value without a comma gives one part, so the port falls back to 3306.
      var host = Server.Split(',');
      using (var connection = new MySqlConnection($"Server={host[0]};Port={(host.Length > 1 ? host[1] : "3306")};User Id={User};Password={Password}"))
      {
         connection.Open();
         using var command = connection.CreateCommand();
         // Dropping first makes each run start from an empty database. The schema script follows
         // USE in the same command, so its tables land in this database.
         command.CommandText = $"DROP DATABASE IF EXISTS {Database}; CREATE DATABASE {Database} CHARACTER SET utf8mb4; USE {Database};"
            + File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "EABase.MySql.sql"));
         command.ExecuteNonQuery();
         // The rows repeat the file model's layout: packages Model and Sub, plus objects for the
         // named class, for the Sub package (its PDATA1 '2' being Sub's Package_ID) and for Inner
         // inside Sub.
         command.CommandText = """
            INSERT INTO t_package (Package_ID, Name, Parent_ID, ea_guid) VALUES (1, 'Model', 0, @root), (2, 'Sub', 1, @sub);
            INSERT INTO t_object (Object_ID, Object_Type, Name, Package_ID, ea_guid, PDATA1)
              VALUES (1, 'Class', @className, 1, @class, NULL), (2, 'Package', 'Sub', 1, @sub, '2'), (3, 'Class', 'Inner', 2, @inner, NULL);
            """;
         command.Parameters.AddWithValue("@root", EaDbReaderTests.RootGuid);
         command.Parameters.AddWithValue("@sub", EaDbReaderTests.SubGuid);
         command.Parameters.AddWithValue("@class", EaDbReaderTests.ClassGuid);
         command.Parameters.AddWithValue("@inner", EaDbReaderTests.InnerGuid);
         command.Parameters.AddWithValue("@className", className);
         command.ExecuteNonQuery();
      }
      // The returned string is in EA's form (Data Source host,port/database with UID and PWD), not
      // the driver's form used to connect above.
      return $"Provider=MariaDB.Data;Data Source={Server}/{Database};UID={User};PWD={Password};";
   }

   [Fact]
   public void MariaDbModelOpensAndDiffsAgainstAQeax()
   {
      // The factory must recognise the string as a database source that validates and connects;
      // error carries the reason when it cannot.
      var factory = new ModelSourceFactory(new AllowedModelSourceResolver(), NullLoggerFactory.Instance);
      var dbSource = factory.GetModelSourceValidator(CreateDbModel("DbClass"));
      Assert.Equal(ModelSources.Database, dbSource.ModelSourceInfo.ModelSourceFlag);
      Assert.Equal(ModelSourceValidationResult.Success, dbSource.ModelSourceInfo.ModelSourceValidationResult);
      Assert.True(dbSource.CanEstablishConnection(null, out var error), error);

      var repository = IntermediateRepositoryFactory.CreateIntermediateRepository();
      // The file model and the database model are read into the same intermediate repository.
      var file = factory.GetModelSourceValidator(EaDbReaderTests.CreateModel()).GetUmlFacadeFactory(null, ReadOptions.Default, repository, ConnectionMode.ReadOnly);
      var db = dbSource.GetUmlFacadeFactory(null, ReadOptions.Default, repository, ConnectionMode.ReadOnly);
      // Inner's qualified name shows that the package hierarchy was rebuilt from the database
      // rows.
      Assert.Equal("Model.Sub.Inner", ((IMyClass)db.WeltaTroFacade.GetModelObject(Identifier.Create(EaDbReaderTests.InnerGuid))).QualifiedName);

      // Base and Theirs are the same file model, so only Mine, the database, can differ.
      var data = new ModelDataCollection { [Branch.Base] = file, [Branch.Theirs] = file, [Branch.Mine] = db };
      data[Branch.Merged] = data[Branch.Theirs].GetNewView();
      var diff = new DiffContext(data, DiffRuleManager.GetInstance(NullLoggerFactory.Instance), new List<KeyValuePair<Identifier, Branch>>());
      DiffManager.GetInstance(NullLoggerFactory.Instance).Diff(diff, new Progress<DiffAndMergeProgress>(_ => { }));

      // Only the class renamed in the MariaDB model (B) is changed; its package is listed unchanged, the other package and class are alike.
      var renamed = Assert.Single(diff.DiffEntries, e => e.Items[Branch.B].DiffState != DiffState.Unmodified);
      Assert.Equal(EaDbReaderTests.ClassGuid, renamed.Guid);
      Assert.Equal(DiffState.Modified, renamed.Items[Branch.B].DiffState);
      // Theirs equals Base, so the class stays unchanged on the A side.
      Assert.Equal(DiffState.Unmodified, renamed.Items[Branch.A].DiffState);
   }

   [Fact]
   public void DbmsConnectionStringsNameTheirProviderAndServer()
   {
      // Without a port in Data Source none is given, so the driver's default port is used.
      var info = EaDbConnectionProvider.ResolveConnectionString("Provider=MySql.Data.MySqlClient;Data Source=127.0.0.1/ea;UID=u;PWD=p;", true);
      // A Data Source of the form host/database marks a database, not a file.
      // MySql.Data.MySqlClient resolves to the native MySQL provider, and host, database, UID and
      // PWD become Server, Database, User Id and Password.
      Assert.True(info.IsDatabase && !info.IsFile);
      Assert.Equal(EaDbConnectionProvider.PROVIDERNAME_NATIVE_MYSQL, info.ProviderName);
      Assert.Equal("Server=127.0.0.1;Database=ea;User Id=u;Password=p;", info.ConnectionString);
   }
}
