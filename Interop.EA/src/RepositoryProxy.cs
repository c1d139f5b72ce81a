/*
 * Lets other processes use the repository held by eaComBase by sending it messages over a
 * pipeline. The constructor creates a MessageResponder on the repository pipeline and subscribes
 * OnHandleRequest. That handler passes each incoming Message to HandleMessage, which compares the
 * message Target with strings from ProxyStrings.Get and hands the request to the matching public
 * method through HandleRequestWith. Most public methods read eaComBase?.Repository again on each
 * call. When it is missing they return null, false or -1, or do nothing; otherwise they turn the
 * results into pipe contract types with the ToPipe or EAtoPipe extensions. GetObjectByGuid and
 * GetObjectById map a contract ObjectType to the matching typed lookup, and ShowInProjectView,
 * GetObjForGuid and GetObjForId share them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using EA;
using MelteBex.Components.EAAddinFramework.Proxy;
using MelteBex.Components.EAAddinFramework.Proxy.Pipe;
using MelteBex.Components.Messaging.Contracts;
using Types = MelteBex.Components.EAAddinFramework.Contracts.Types;

class RepositoryProxy : MelteBex.Components.EAAddinFramework.Contracts.IRepository
{
	 /// <summary>
	 /// Holds the source of the Repository for the proxy's whole life. Its Repository property is
	 /// read anew on each call, so each request sees the current value rather than one captured at
	 /// construction.
	 /// </summary>
	 readonly MelteBex.Components.EAAddinFramework.Proxy.EAComBase eaComBase;

	 /// <summary>
	 /// Created once in the constructor and exposed through Responder. Its HandleRequest event is
	 /// how pipe requests reach this class.
	 /// </summary>
	 readonly MelteBex.Components.Messaging.Contracts.IMessageResponder messageResponder;
	
	 public MelteBex.Components.Messaging.Contracts.IMessageResponder Responder
	{
		get
		{
			return messageResponder;
		}
	}
	
	 /// <summary>
	 /// eaComBase may be null; methods that reach it through ?. tolerate that. The field is
	 /// assigned before the handler is subscribed, so a request delivered right after subscription
	 /// never finds it unset.
	 /// </summary>
	 public RepositoryProxy(MelteBex.Components.EAAddinFramework.Proxy.EAComBase eaComBase)
	{
		this.eaComBase = eaComBase;
		messageResponder = new MelteBex.Components.Messaging.Contracts.Pipe.MessageResponder(MelteBex.Components.Messaging.Constants.Pipeline_Repository);
		Responder.HandleRequest += OnHandleRequest;
	}
	
	 /// <summary>
	 /// Writes the outcome of HandleMessage into the event args, because the event handler
	 /// signature has no return value.
	 /// </summary>
	 void OnHandleRequest(object sender, MelteBex.Components.Messaging.Contracts.RequestResponseEventArgs arg)
	{
		arg.Response = HandleMessage(arg.Request);
	}

	 /// <summary>
	 /// Checks the targets from top to bottom using exact string equality and returns on the first
	 /// match, so a repeated key would make the later entry unreachable. With two type arguments,
	 /// HandleRequestWith takes the payload type first and the result type second. With one type
	 /// argument, the delegate decides whether that type is the payload of a void method, as for
	 /// ReloadPackage, or the result of a parameterless one, as for GetConnectionString. Adding a
	 /// command means adding a line here and a method below.
	 /// </summary>
	 MelteBex.Components.Messaging.Contracts.Message HandleMessage(MelteBex.Components.Messaging.Contracts.Message message)
	{
		string target = message.Target;
		if (target != null)
		{
			if (target == ProxyStrings.Get(36158)) return message.HandleRequestWith<string>(GetConnectionString);
			if (target == ProxyStrings.Get(36302)) return message.HandleRequestWith<string>(GetInstanceGUID);
			if (target == ProxyStrings.Get(35950)) return message.HandleRequestWith<string>(GetProjectGUID);
			if (target == ProxyStrings.Get(35844)) return message.HandleRequestWith<Types.GuidCollection>(GetModels);
			if (target == ProxyStrings.Get(36076)) return message.HandleRequestWith<Types.AnswerOptions, Types.Repository.Package>(GetTreeSelectedPackage);
			if (target == ProxyStrings.Get(36039)) return message.HandleRequestWith<Types.AnswerOptions, Types.Diagram>(GetCurrentDiagram);
			if (target == ProxyStrings.Get(35953)) return message.HandleRequestWith<Types.ID, Types.Element>(GetElementById);
			if (target == ProxyStrings.Get(35997)) return message.HandleRequestWith<Types.Guid, Types.Element>(GetElementByGuid);
			if (target == ProxyStrings.Get(35904)) return message.HandleRequestWith<Types.ID, Types.Repository.Package>(GetPackageById);
			if (target == ProxyStrings.Get(36714)) return message.HandleRequestWith<Types.Guid, Types.Repository.Package>(GetPackageByGuid);
			if (target == ProxyStrings.Get(36662)) return message.HandleRequestWith<Types.AnswerOptions, Types.EAObject>(GetTreeSelectedObject);
			if (target == ProxyStrings.Get(36634)) return message.HandleRequestWith<Types.ID, Types.Method>(GetMethodById);
			if (target == ProxyStrings.Get(36318)) return message.HandleRequestWith<Types.Guid, Types.Method>(GetMethodByGuid);
			if (target == ProxyStrings.Get(36792)) return message.HandleRequestWith<Types.Guid, Types.Attribute>(GetAttributeByGuid);
			if (target == ProxyStrings.Get(36731)) return message.HandleRequestWith<Types.ID, Types.Attribute>(GetAttributeById);
			if (target == ProxyStrings.Get(36759)) return message.HandleRequestWith<Types.Guid, Types.Connector>(GetConnectorByGuid);
			if (target == ProxyStrings.Get(36680)) return message.HandleRequestWith<Types.ID, Types.Connector>(GetConnectorById);
			if (target == ProxyStrings.Get(36844)) return message.HandleRequestWith<Types.ID>(ReloadPackage);
			if (target == ProxyStrings.Get(36106)) return message.HandleRequestWith<bool>(RefreshOpenDiagrams);
			if (target == ProxyStrings.Get(36053)) return message.HandleRequestWith<Types.GuidItem>(ShowInProjectView);
			if (target == ProxyStrings.Get(36450)) return message.HandleRequestWith<Types.Repository.OutputTab>(ClearOutput);
			if (target == ProxyStrings.Get(36270)) return message.HandleRequestWith<Types.Repository.OutputTab>(CreateOutputTab);
			if (target == ProxyStrings.Get(36326)) return message.HandleRequestWith<Types.Repository.OutputTab>(EnsureOutputVisible);
			if (target == ProxyStrings.Get(36286)) return message.HandleRequestWith<Types.Repository.OutputTab>(RemoveOutputTab);
			if (target == ProxyStrings.Get(36470)) return message.HandleRequestWith<Types.Repository.OutputTab>(WriteOutput);
			// The non-generic form is used for methods that take no payload and return nothing,
			// here CloseFile and SaveAllDiagrams.
			if (target == ProxyStrings.Get(35850)) return message.HandleRequestWith(CloseFile);
			if (target == ProxyStrings.Get(36390)) return message.HandleRequestWith<string, bool>(OpenFile);
			if (target == ProxyStrings.Get(35923)) return message.HandleRequestWith<Types.AnswerOptions, Types.EAObject>(GetContextItem);
			if (target == ProxyStrings.Get(36003)) return message.HandleRequestWith<bool>(AnyUnsavedDiagram);
			if (target == ProxyStrings.Get(36474)) return message.HandleRequestWith<Types.ID>(OpenDiagram);
			if (target == ProxyStrings.Get(36399)) return message.HandleRequestWith<Types.ID>(CloseDiagram);
			if (target == ProxyStrings.Get(36697)) return message.HandleRequestWith<Types.GuidCollection>(CloseAllDiagrams);
			if (target == ProxyStrings.Get(36862)) return message.HandleRequestWith<Types.ID>(ReloadDiagram);
			if (target == ProxyStrings.Get(36430)) return message.HandleRequestWith<Types.ID>(SaveDiagram);
			if (target == ProxyStrings.Get(36238)) return message.HandleRequestWith(SaveAllDiagrams);
			if (target == ProxyStrings.Get(35856)) return message.HandleRequestWith<Types.HWnd>(GetEAhWnd);
			if (target == ProxyStrings.Get(35874)) return message.HandleRequestWith<int>(GetEAProcessId);
			if (target == ProxyStrings.Get(36800)) return message.HandleRequestWith<Types.GuidItem, Types.EAObject>(GetObjForGuid);
			if (target == ProxyStrings.Get(36434)) return message.HandleRequestWith<Types.IdItem, Types.EAObject>(GetObjForId);
			if (target == ProxyStrings.Get(36400)) return message.HandleRequestWith<Types.Guid, Types.EAObject>(GetObjByGuid);
			if (target == ProxyStrings.Get(36608)) return message.HandleRequestWith<Types.Repository.DiagramImg, bool>(PutDiagramImageToFile);
			if (target == ProxyStrings.Get(36357)) return message.HandleRequestWith<string>(GetEAEdition);
			if (target == ProxyStrings.Get(35893)) return message.HandleRequestWith<string>(GetEAEditionEx);
			if (target == ProxyStrings.Get(36017)) return message.HandleRequestWith<int>(GetLibraryVersion);
			if (target == ProxyStrings.Get(36818)) return message.HandleRequestWith<bool>(ReloadProject);
			if (target == ProxyStrings.Get(36374)) return message.HandleRequestWith<Types.IdCollection>(Diagram_GetSelectedObjects);
			if (target == ProxyStrings.Get(36544)) return message.HandleRequestWith<Types.Connector>(Diagram_GetSelectedConnector);
			if (target == ProxyStrings.Get(36589)) return message.HandleRequestWith<Types.IdCollection, bool>(Diagram_SetSelectedObjects);
			if (target == ProxyStrings.Get(36517)) return message.HandleRequestWith<Types.ID, bool>(Diagram_SetSelectedConnector);
			if (target == ProxyStrings.Get(36070)) return message.HandleRequestWith<Types.EAObject, bool>(RemoveObj);
			if (target == ProxyStrings.Get(36772)) return message.HandleRequestWith<Types.Repository.AddConnector, Types.GuidItem>(Add_Connector);
			if (target == ProxyStrings.Get(36486)) return message.HandleRequestWith<Types.Repository.Add, Types.GuidItem>(Add_New);
			if (target == ProxyStrings.Get(35983)) return message.HandleRequestWith<Types.Repository.ParametersUpdate, bool>(Update_Parameters);
			if (target == ProxyStrings.Get(36338)) return message.HandleRequestWith<Types.Repository.TaggedValuesUpdate, bool>(Update_TaggedValues);
			if (target == ProxyStrings.Get(36254)) return message.HandleRequestWith<Types.Repository.PropertyUpdate, bool>(Update_Property);
			if (target == ProxyStrings.Get(36790)) return message.HandleRequestWith<Types.Repository.ObjUpdate, bool>(Update_Object);
		}
		// Reached for a null Target and for any target that matched none of the above. The caller
		// receives a response carrying the exception; nothing is thrown from here.
		return message.RespondWith(new NotImplementedException());
	}

	 /// <summary>
	 /// Returns null instead of throwing when no repository is available. The same guard recurs in
	 /// the getters that follow.
	 /// </summary>
	 public string GetConnectionString()
	{
		Repository repository = eaComBase?.Repository;
		if (repository == null)
		{
			return null;
		}
		return repository.ConnectionString;
	}

	 public string GetInstanceGUID()
	{
		Repository repository = eaComBase?.Repository;
		if (repository == null)
		{
			return null;
		}
		return repository.InstanceGUID;
	}

	 public string GetProjectGUID()
	{
		Repository repository = eaComBase?.Repository;
		if (repository == null)
		{
			return null;
		}
		return repository.ProjectGUID;
	}
	
	 /// <summary>
	 /// Produces one GUID entry per top-level model, with null when there is no repository.
	 /// </summary>
	 public MelteBex.Components.EAAddinFramework.Contracts.Types.GuidCollection GetModels()
	{
		Repository repository = eaComBase?.Repository;
		if (repository == null)
		{
			return null;
		}
		// Models is a COM collection, so OfType both casts its items and drops any that are not
		// packages. The sequence is lazy and is enumerated inside GetGuidCollection.
		IEnumerable<EA.Package> models = repository.Models.OfType<EA.Package>();
		Func<EA.Package, string> guidSelector = (EA.Package m) => m.PackageGUID;
		Func<EA.Package, MelteBex.Components.EAAddinFramework.Contracts.Types.ObjectType> typeSelector = (EA.Package m) => m.ObjectType.ToPipe();
		// Each model is reduced to its PackageGUID and its ObjectType converted by ToPipe, and the
		// two selectors feed GetGuidCollection.
		return models.GetGuidCollection(guidSelector, typeSelector);
	}

	 /// <summary>
	 /// The AnswerOptions payload is handed on to ToPipe, which uses it to convert the selected
	 /// package.
	 /// </summary>
	 public MelteBex.Components.EAAddinFramework.Contracts.Types.Repository.Package GetTreeSelectedPackage(MelteBex.Components.EAAddinFramework.Contracts.Types.AnswerOptions arg)
	{
		Repository repository = eaComBase?.Repository;
		if (repository == null)
		{
			return null;
		}
		return repository.GetTreeSelectedPackage().ToPipe(arg);
	}

	 public MelteBex.Components.EAAddinFramework.Contracts.Types.Diagram GetCurrentDiagram(MelteBex.Components.EAAddinFramework.Contracts.Types.AnswerOptions arg)
	{
		Repository repository = eaComBase?.Repository;
		if (repository == null)
		{
			return null;
		}
		return repository.GetCurrentDiagram().ToPipe(arg);
	}

	 /// <summary>
	 /// The ID payload carries both the numeric Value used for the lookup and the Options used for
	 /// conversion. The package lookups below use the same shape, while the method, attribute and
	 /// connector lookups call ToPipe without options.
	 /// </summary>
	 public MelteBex.Components.EAAddinFramework.Contracts.Types.Element GetElementById(MelteBex.Components.EAAddinFramework.Contracts.Types.ID arg)
	{
		Repository repository = eaComBase?.Repository;
		if (repository == null)
		{
			return null;
		}
		return repository.GetElementByID(arg.Value).ToPipe(arg.Options);
	}

	 public MelteBex.Components.EAAddinFramework.Contracts.Types.Element GetElementByGuid(MelteBex.Components.EAAddinFramework.Contracts.Types.Guid arg)
	{
		Repository repository = eaComBase?.Repository;
		if (repository == null)
		{
			return null;
		}
		return repository.GetElementByGuid(arg.Value).ToPipe(arg.Options);
	}

	 public MelteBex.Components.EAAddinFramework.Contracts.Types.Repository.Package GetPackageById(MelteBex.Components.EAAddinFramework.Contracts.Types.ID arg)
	{
		Repository repository = eaComBase?.Repository;
		if (repository == null)
		{
			return null;
		}
		return repository.GetPackageByID(arg.Value).ToPipe(arg.Options);
	}

	 public MelteBex.Components.EAAddinFramework.Contracts.Types.Repository.Package GetPackageByGuid(MelteBex.Components.EAAddinFramework.Contracts.Types.Guid arg)
	{
		Repository repository = eaComBase?.Repository;
		if (repository == null)
		{
			return null;
		}
		return repository.GetPackageByGuid(arg.Value).ToPipe(arg.Options);
	}

	 /// <summary>
	 /// Uses EAtoPipe, which accepts an untyped object, because the tree selection may be any kind
	 /// of repository item.
	 /// </summary>
	 public MelteBex.Components.EAAddinFramework.Contracts.Types.EAObject GetTreeSelectedObject(MelteBex.Components.EAAddinFramework.Contracts.Types.AnswerOptions arg)
	{
		Repository repository = eaComBase?.Repository;
		if (repository == null)
		{
			return null;
		}
		return repository.GetTreeSelectedObject().EAtoPipe(arg);
	}

	 public MelteBex.Components.EAAddinFramework.Contracts.Types.Method GetMethodById(MelteBex.Components.EAAddinFramework.Contracts.Types.ID arg)
	{
		Repository repository = eaComBase?.Repository;
		if (repository == null)
		{
			return null;
		}
		return repository.GetMethodByID(arg.Value).ToPipe();
	}

	 public MelteBex.Components.EAAddinFramework.Contracts.Types.Method GetMethodByGuid(MelteBex.Components.EAAddinFramework.Contracts.Types.Guid arg)
	{
		Repository repository = eaComBase?.Repository;
		if (repository == null)
		{
			return null;
		}
		return repository.GetMethodByGuid(arg.Value).ToPipe();
	}

	 public MelteBex.Components.EAAddinFramework.Contracts.Types.Attribute GetAttributeByGuid(MelteBex.Components.EAAddinFramework.Contracts.Types.Guid arg)
	{
		Repository repository = eaComBase?.Repository;
		if (repository == null)
		{
			return null;
		}
		return repository.GetAttributeByGuid(arg.Value).ToPipe();
	}

	 public MelteBex.Components.EAAddinFramework.Contracts.Types.Attribute GetAttributeById(MelteBex.Components.EAAddinFramework.Contracts.Types.ID arg)
	{
		Repository repository = eaComBase?.Repository;
		if (repository == null)
		{
			return null;
		}
		return repository.GetAttributeByID(arg.Value).ToPipe();
	}

	 public MelteBex.Components.EAAddinFramework.Contracts.Types.Connector GetConnectorByGuid(MelteBex.Components.EAAddinFramework.Contracts.Types.Guid arg)
	{
		Repository repository = eaComBase?.Repository;
		if (repository == null)
		{
			return null;
		}
		return repository.GetConnectorByGuid(arg.Value).ToPipe();
	}

	 public MelteBex.Components.EAAddinFramework.Contracts.Types.Connector GetConnectorById(MelteBex.Components.EAAddinFramework.Contracts.Types.ID arg)
	{
		Repository repository = eaComBase?.Repository;
		if (repository == null)
		{
			return null;
		}
		return repository.GetConnectorByID(arg.Value).ToPipe();
	}

	 /// <summary>
	 /// The void commands from here on share one shape: nothing happens when the repository is
	 /// absent, and otherwise the payload value goes to the Repository call of the same name.
	 /// </summary>
	 public void ReloadPackage(MelteBex.Components.EAAddinFramework.Contracts.Types.ID arg)
	{
		Repository repository = eaComBase?.Repository;
		if (repository != null)
		{
			repository.ReloadPackage(arg.Value);
		}
	}

	 public void RefreshOpenDiagrams(bool arg)
	{
		Repository repository = eaComBase?.Repository;
		if (repository != null)
		{
			repository.RefreshOpenDiagrams(arg);
		}
	}

	 /// <summary>
	 /// Resolves the object first with GetObjectByGuid, using the type the caller supplies. An
	 /// unknown type or a missed lookup turns the call into a silent no-op.
	 /// </summary>
	 public void ShowInProjectView(MelteBex.Components.EAAddinFramework.Contracts.Types.GuidItem arg)
	{
		object eaObject = GetObjectByGuid(arg.ObjType, arg.Guid);
		if (eaObject != null)
		{
			// The repository is read a second time here, after the lookup has already checked it
			// once.
			Repository repository = eaComBase?.Repository;
			if (repository != null)
			{
				repository.ShowInProjectView(eaObject);
			}
		}
	}

	 /// <summary>
	 /// The OutputTab payload serves all five output commands. Only WriteOutput also reads Text and
	 /// Id besides Name.
	 /// </summary>
	 public void ClearOutput(MelteBex.Components.EAAddinFramework.Contracts.Types.Repository.OutputTab arg)
	{
		Repository repository = eaComBase?.Repository;
		if (repository != null)
		{
			repository.ClearOutput(arg.Name);
		}
	}

	 public void CreateOutputTab(MelteBex.Components.EAAddinFramework.Contracts.Types.Repository.OutputTab arg)
	{
		Repository repository = eaComBase?.Repository;
		if (repository != null)
		{
			repository.CreateOutputTab(arg.Name);
		}
	}

	 public void EnsureOutputVisible(MelteBex.Components.EAAddinFramework.Contracts.Types.Repository.OutputTab arg)
	{
		Repository repository = eaComBase?.Repository;
		if (repository != null)
		{
			repository.EnsureOutputVisible(arg.Name);
		}
	}

	 public void RemoveOutputTab(MelteBex.Components.EAAddinFramework.Contracts.Types.Repository.OutputTab arg)
	{
		Repository repository = eaComBase?.Repository;
		if (repository != null)
		{
			repository.RemoveOutputTab(arg.Name);
		}
	}

	 public void WriteOutput(MelteBex.Components.EAAddinFramework.Contracts.Types.Repository.OutputTab arg)
	{
		Repository repository = eaComBase?.Repository;
		if (repository != null)
		{
			repository.WriteOutput(arg.Name, arg.Text, arg.Id);
		}
	}

	 public void CloseFile()
	{
		Repository repository = eaComBase?.Repository;
		if (repository != null)
		{
			repository.CloseFile();
		}
	}

	 /// <summary>
	 /// Reports any exception from the open call, and also a missing repository, as false, so the
	 /// caller cannot tell one case from the other.
	 /// </summary>
	 public bool OpenFile(string arg)
	{
		try
		{
			// The chained ?. and ?? turn a null eaComBase or Repository into false without
			// reaching OpenFile.
			return eaComBase?.Repository?.OpenFile(arg) ?? false;
		}
		catch (Exception)
		{
			return false;
		}
	}

	 /// <summary>
	 /// The repository returns the context object through an out parameter, and EAtoPipe converts
	 /// it using the caller's options.
	 /// </summary>
	 public MelteBex.Components.EAAddinFramework.Contracts.Types.EAObject GetContextItem(MelteBex.Components.EAAddinFramework.Contracts.Types.AnswerOptions arg)
	{
		object contextObj = null;
		Repository repository = eaComBase?.Repository;
		if (repository != null)
		{
			repository.GetContextItem(out contextObj);
		}
		// contextObj stays null when there is no repository, so EAtoPipe receives null in that
		// case.
		return contextObj.EAtoPipe(arg);
	}

	 /// <summary>
	 /// Walks the diagram IDs that eaComBase tracks as open and returns true on the first one whose
	 /// tab state from IsTabOpen is greater than zero. IDs that no longer resolve to a diagram are
	 /// skipped. Returns false when there is no repository or when no tracked diagram passes the
	 /// test.
	 /// </summary>
	 public bool AnyUnsavedDiagram()
	{
		if (eaComBase == null || eaComBase.Repository == null)
		{
			return false;
		}
		// An explicit enumerator inside try/finally behaves like foreach: it is disposed even when
		// the loop returns early with true.
		IEnumerator<int> enumerator = eaComBase.OpenDiagramIds.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				int diagramId = enumerator.Current;
				EA.Diagram diagram = eaComBase.Repository.GetDiagramByID(diagramId);
				if (diagram != null)
				{
					// The tab name is a fixed prefix from ProxyStrings followed by the diagram
					// name, so two open diagrams with the same name lead to the same lookup.
					int tabState = eaComBase.Repository.IsTabOpen(ProxyStrings.Get(36494) + diagram.Name);
					if (tabState > 0)
					{
						return true;
					}
				}
			}
		}
		finally
		{
			if (enumerator != null)
			{
				enumerator.Dispose();
			}
		}
		return false;
	}

	 public void OpenDiagram(MelteBex.Components.EAAddinFramework.Contracts.Types.ID arg)
	{
		Repository repository = eaComBase?.Repository;
		if (repository != null)
		{
			repository.OpenDiagram(arg.Value);
		}
	}

	 public void CloseDiagram(MelteBex.Components.EAAddinFramework.Contracts.Types.ID arg)
	{
		Repository repository = eaComBase?.Repository;
		if (repository != null)
		{
			repository.CloseDiagram(arg.Value);
		}
	}

	 /// <summary>
	 /// Repeatedly closes whichever diagram is current, recording each one as an otDiagram item,
	 /// until none is current. Without a repository the collection comes back empty.
	 /// </summary>
	 public MelteBex.Components.EAAddinFramework.Contracts.Types.GuidCollection CloseAllDiagrams()
	{
		MelteBex.Components.EAAddinFramework.Contracts.Types.GuidCollection guidCollection = new MelteBex.Components.EAAddinFramework.Contracts.Types.GuidCollection();
		string closedDiagramGuid = "";
		EA.Diagram diagram = eaComBase?.Repository?.GetCurrentDiagram();
		// The GUID comparison stops the loop if closing leaves the same diagram current. For
		// example, current diagrams A, then B, then none give items [A, B]; A followed by A again
		// gives [A] and stops.
		while (diagram != null && diagram.DiagramGUID != closedDiagramGuid)
		{
			eaComBase?.Repository?.CloseDiagram(diagram.DiagramID);
			guidCollection.Items.Add(new MelteBex.Components.EAAddinFramework.Contracts.Types.GuidItem
			{
				Guid = diagram.DiagramGUID,
				ObjType = MelteBex.Components.EAAddinFramework.Contracts.Types.ObjectType.otDiagram
			});
			// Remembered after the item is added, so the next pass can detect that the diagram it
			// just closed is still current.
			closedDiagramGuid = diagram.DiagramGUID;
			diagram = eaComBase?.Repository?.GetCurrentDiagram();
		}
		return guidCollection;
	}

	 public void ReloadDiagram(MelteBex.Components.EAAddinFramework.Contracts.Types.ID arg)
	{
		Repository repository = eaComBase?.Repository;
		if (repository != null)
		{
			repository.ReloadDiagram(arg.Value);
		}
	}

	 public void SaveDiagram(MelteBex.Components.EAAddinFramework.Contracts.Types.ID arg)
	{
		Repository repository = eaComBase?.Repository;
		if (repository != null)
		{
			repository.SaveDiagram(arg.Value);
		}
	}

	 public void SaveAllDiagrams()
	{
		Repository repository = eaComBase?.Repository;
		if (repository != null)
		{
			repository.SaveAllDiagrams();
		}
	}

	 /// <summary>
	 /// Reads the main window handle of the process this code runs in, not anything from the
	 /// repository, so it works even when eaComBase is null. When no process is available,
	 /// IntPtr.Zero is kept and sent as 0.
	 /// </summary>
	 public MelteBex.Components.EAAddinFramework.Contracts.Types.HWnd GetEAhWnd()
	{
		Process currentProcess = Process.GetCurrentProcess();
		IntPtr mainWindowHandle = IntPtr.Zero;
		if (currentProcess != null)
		{
			mainWindowHandle = currentProcess.MainWindowHandle;
		}
		return new MelteBex.Components.EAAddinFramework.Contracts.Types.HWnd
		{
			Value = mainWindowHandle.ToInt32()
		};
	}

	 /// <summary>
	 /// Also independent of the repository; returns 0 only if no current process object is
	 /// obtained.
	 /// </summary>
	 public int GetEAProcessId()
	{
		Process currentProcess = Process.GetCurrentProcess();
		if (currentProcess == null)
		{
			return 0;
		}
		return currentProcess.Id;
	}

	 /// <summary>
	 /// Resolves the item by its declared type and GUID, then converts it with the options carried
	 /// in the same payload.
	 /// </summary>
	 public MelteBex.Components.EAAddinFramework.Contracts.Types.EAObject GetObjForGuid(MelteBex.Components.EAAddinFramework.Contracts.Types.GuidItem arg)
	{
		return GetObjectByGuid(arg.ObjType, arg.Guid).EAtoPipe(arg.Options);
	}

	 /// <summary>
	 /// The same as GetObjForGuid, but the item is looked up by its numeric ID through
	 /// GetObjectById.
	 /// </summary>
	 public MelteBex.Components.EAAddinFramework.Contracts.Types.EAObject GetObjForId(MelteBex.Components.EAAddinFramework.Contracts.Types.IdItem arg)
	{
		return GetObjectById(arg.ObjType, arg.Id).EAtoPipe(arg.Options);
	}

	 public MelteBex.Components.EAAddinFramework.Contracts.Types.EAObject GetObjByGuid(MelteBex.Components.EAAddinFramework.Contracts.Types.Guid arg)
	{
		// The GUID carries no type, so each kind is probed in a fixed order: package, diagram,
		// element, attribute, method, connector. The first non-null hit wins, so reordering
		// changes which object answers a GUID that matches more than one kind. If every lookup
		// misses, null is passed on to EAtoPipe.
		object eaObject = eaComBase?.Repository?.GetPackageByGuid(arg.Value);
		if (eaObject == null)
		{
			try
			{
				// This is the only probe wrapped in try/catch. An exception from the diagram
				// lookup is discarded and the search goes on to elements.
				eaObject = eaComBase?.Repository?.GetDiagramByGuid(arg.Value);
			}
			catch
			{
			}
		}
		if (eaObject == null)
		{
			eaObject = eaComBase?.Repository?.GetElementByGuid(arg.Value);
		}
		if (eaObject == null)
		{
			eaObject = eaComBase?.Repository?.GetAttributeByGuid(arg.Value);
		}
		if (eaObject == null)
		{
			eaObject = eaComBase?.Repository?.GetMethodByGuid(arg.Value);
		}
		if (eaObject == null)
		{
			eaObject = eaComBase?.Repository?.GetConnectorByGuid(arg.Value);
		}
		return eaObject.EAtoPipe(arg.Options);
	}

	 /// <summary>
	 /// Exports the diagram named by arg.Guid to arg.FileName through the project interface.
	 /// Returns false when the project interface or the diagram cannot be found.
	 /// </summary>
	 public bool PutDiagramImageToFile(MelteBex.Components.EAAddinFramework.Contracts.Types.Repository.DiagramImg arg)
	{
		bool result = false;
		EA.Project project = eaComBase?.Repository?.GetProjectInterface();
		if (project != null)
		{
			if (eaComBase?.Repository?.GetDiagramByGuid(arg.Guid) is EA.Diagram diagram)
			{
				// The tab state is sampled before the export, so the diagram can be closed
				// afterwards when its tab was not open beforehand.
				bool wasTabOpen = (eaComBase?.Repository?.IsTabOpen(diagram.Name) ?? 0) > 0;
				// The format flag is 1 unless ExportAsWmf is set, in which case it is 0. For
				// example, ExportAsWmf = false sends 1.
				project.PutDiagramImageToFile(arg.Guid, arg.FileName, !arg.ExportAsWmf ? 1 : 0);
				// Set once the export call returns without throwing; its outcome is not checked
				// further.
				result = true;
				if (!wasTabOpen)
				{
					eaComBase?.Repository?.CloseDiagram(diagram.DiagramID);
				}
			}
		}
		return result;
	}

	 /// <summary>
	 /// Gives null when there is no repository, because ?. short-circuits before ToString runs.
	 /// GetEAEditionEx below behaves the same way.
	 /// </summary>
	 public string GetEAEdition()
	{
		return eaComBase?.Repository?.EAEdition.ToString();
	}

	 public string GetEAEditionEx()
	{
		return eaComBase?.Repository?.EAEditionEx.ToString();
	}

	 public int GetLibraryVersion()
	{
		// -1 marks a missing repository, since ?? replaces the null that the ?. chain produces.
		return eaComBase?.Repository?.LibraryVersion ?? (-1);
	}

	 public bool ReloadProject()
	{
		// False when the repository or its project interface is missing; otherwise the reload
		// result is passed through.
		return eaComBase?.Repository?.GetProjectInterface()?.ReloadProject() ?? false;
	}

	 /// <summary>
	 /// The payload applies itself: arg.Update receives the repository, which may be null, and its
	 /// result is returned unchanged. Update_Property follows the same pattern.
	 /// </summary>
	 public bool Update_Object(MelteBex.Components.EAAddinFramework.Contracts.Types.Repository.ObjUpdate arg)
	{
		Repository repository = eaComBase?.Repository;
		return arg.Update(repository);
	}

	 public bool Update_Property(MelteBex.Components.EAAddinFramework.Contracts.Types.Repository.PropertyUpdate arg)
	{
		Repository repository = eaComBase?.Repository;
		return arg.Update(repository);
	}

	 /// <summary>
	 /// Finds the owner of the tagged values by ParentGuid, using ParentObjType to choose the typed
	 /// lookup, then calls Update with the tagged values and null as the second argument. Any other
	 /// ObjectType, such as otDiagram or otModel, falls through the switch and yields false, and so
	 /// does a GUID that matches nothing.
	 /// </summary>
	 public bool Update_TaggedValues(MelteBex.Components.EAAddinFramework.Contracts.Types.Repository.TaggedValuesUpdate arg)
	{
		MelteBex.Components.EAAddinFramework.Contracts.Types.ObjectType parentObjType = arg.ParentObjType;
		bool result = false;
		switch (parentObjType)
		{
		case MelteBex.Components.EAAddinFramework.Contracts.Types.ObjectType.otPackage:
		{
			EA.Package packageByGuid = eaComBase?.Repository?.GetPackageByGuid(arg.ParentGuid);
			// A package is updated through its Element, so a package without one leaves result
			// false.
			if (packageByGuid != null && packageByGuid.Element != null)
			{
				result = packageByGuid.Element.Update(arg.TaggedValues, null);
			}
			break;
		}
		case MelteBex.Components.EAAddinFramework.Contracts.Types.ObjectType.otAttribute:
		{
			EA.Attribute attributeByGuid = eaComBase?.Repository?.GetAttributeByGuid(arg.ParentGuid);
			if (attributeByGuid != null)
			{
				result = attributeByGuid.Update(arg.TaggedValues, null);
			}
			break;
		}
		case MelteBex.Components.EAAddinFramework.Contracts.Types.ObjectType.otElement:
		{
			EA.Element elementByGuid = eaComBase?.Repository?.GetElementByGuid(arg.ParentGuid);
			if (elementByGuid != null)
			{
				result = elementByGuid.Update(arg.TaggedValues, null);
			}
			break;
		}
		case MelteBex.Components.EAAddinFramework.Contracts.Types.ObjectType.otMethod:
		{
			EA.Method methodByGuid = eaComBase?.Repository?.GetMethodByGuid(arg.ParentGuid);
			if (methodByGuid != null)
			{
				result = methodByGuid.Update(arg.TaggedValues, null);
			}
			break;
		}
		case MelteBex.Components.EAAddinFramework.Contracts.Types.ObjectType.otConnector:
		{
			EA.Connector connector = eaComBase?.Repository?.GetConnectorByGuid(arg.ParentGuid);
			if (connector != null)
			{
				result = connector.Update(arg.TaggedValues, null);
			}
			break;
		}
		}
		return result;
	}

	 /// <summary>
	 /// Passes arg.Parameters to Update on the method found by ParentGuid, with null as the second
	 /// argument as in the tagged-value updates.
	 /// </summary>
	 public bool Update_Parameters(MelteBex.Components.EAAddinFramework.Contracts.Types.Repository.ParametersUpdate arg)
	{
		EA.Method method = eaComBase?.Repository?.GetMethodByGuid(arg.ParentGuid);
		return method.Update(arg.Parameters, null);
	}

	 /// <summary>
	 /// Creation is left to the payload, which receives eaComBase.Repository and returns a
	 /// GuidItem. Add_Connector has the same shape for connectors.
	 /// </summary>
	 public MelteBex.Components.EAAddinFramework.Contracts.Types.GuidItem Add_New(MelteBex.Components.EAAddinFramework.Contracts.Types.Repository.Add arg)
	{
		return arg.Add(eaComBase.Repository);
	}

	 public MelteBex.Components.EAAddinFramework.Contracts.Types.GuidItem Add_Connector(MelteBex.Components.EAAddinFramework.Contracts.Types.Repository.AddConnector arg)
	{
		return arg.Add(eaComBase.Repository);
	}

	 /// <summary>
	 /// Removal is done by Converter.RemoveObj based on the EAObject description; this class does
	 /// no lookup of its own.
	 /// </summary>
	 public bool RemoveObj(MelteBex.Components.EAAddinFramework.Contracts.Types.EAObject arg)
	{
		return MelteBex.Components.EAAddinFramework.Proxy.Pipe.Converter.RemoveObj(arg, eaComBase.Repository);
	}

	 /// <summary>
	 /// Maps the selected diagram objects of the current diagram to their ElementID values, so the
	 /// IDs name model elements rather than diagram-object instances. With no current diagram, the
	 /// result is an empty collection rather than null.
	 /// </summary>
	 public MelteBex.Components.EAAddinFramework.Contracts.Types.IdCollection Diagram_GetSelectedObjects()
	{
		EA.Diagram diagram = eaComBase?.Repository?.GetCurrentDiagram();
		if (diagram != null)
		{
			return diagram.SelectedObjects.OfType<DiagramObject>().GetIdCollection((DiagramObject s) => s.ElementID);
		}
		return new MelteBex.Components.EAAddinFramework.Contracts.Types.IdCollection();
	}

	 public MelteBex.Components.EAAddinFramework.Contracts.Types.Connector Diagram_GetSelectedConnector()
	{
		// Null when there is no repository or no current diagram; otherwise the selected connector
		// converted by ToPipe.
		return eaComBase?.Repository?.GetCurrentDiagram()?.SelectedConnector.ToPipe();
	}

	 /// <summary>
	 /// Both lookups run before the checks. The selection changes only when both the current
	 /// diagram and the connector exist, after which diagram.Update() is called.
	 /// </summary>
	 public bool Diagram_SetSelectedConnector(MelteBex.Components.EAAddinFramework.Contracts.Types.ID arg)
	{
		EA.Diagram diagram = eaComBase?.Repository?.GetCurrentDiagram();
		EA.Connector connector = eaComBase?.Repository?.GetConnectorByID(arg.Value);
		if (diagram != null)
		{
			if (connector != null)
			{
				diagram.SelectedConnector = connector;
				diagram.Update();
				return true;
			}
		}
		return false;
	}

	 /// <summary>
	 /// Replaces the selection on the current diagram and returns false, with no change, when no
	 /// diagram is current.
	 /// </summary>
	 public bool Diagram_SetSelectedObjects(MelteBex.Components.EAAddinFramework.Contracts.Types.IdCollection arg)
	{
		EA.Diagram diagram = eaComBase?.Repository?.GetCurrentDiagram();
		if (diagram != null)
		{
			// Deleting from the last index downwards means each Delete aims at an index still
			// inside the shrinking collection. For example, a selection of 3 deletes indices 2, 1
			// and 0. The short cast holds for counts up to 32767.
			for (int index = diagram.SelectedObjects.Count - 1; index >= 0; index += -1)
			{
				diagram.SelectedObjects.Delete((short)index);
			}
			IEnumerator<int> enumerator = arg.Ids.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					int elementId = enumerator.Current;
					// Each element ID is added in its decimal string form, so Ids [12, 40] add
					// "12" and "40".
					diagram.SelectedObjects.AddNew(elementId.ToString(), string.Empty);
				}
			}
			finally
			{
				if (enumerator != null)
				{
					enumerator.Dispose();
				}
			}
			diagram.Update();
			return true;
		}
		return false;
	}

	 /// <summary>
	 /// Maps an ObjectType to the typed ID lookup. otModel and otPackage share GetPackageByID, just
	 /// as GetModels reads models as packages. Any other type, or a missing repository, gives null.
	 /// The result is typed object because callers pass it straight to EAtoPipe.
	 /// </summary>
	 object GetObjectById(MelteBex.Components.EAAddinFramework.Contracts.Types.ObjectType type, int id)
	{
		if (eaComBase?.Repository == null)
		{
			return null;
		}
		switch (type)
		{
		case MelteBex.Components.EAAddinFramework.Contracts.Types.ObjectType.otConnector:
			return eaComBase.Repository.GetConnectorByID(id);
		case MelteBex.Components.EAAddinFramework.Contracts.Types.ObjectType.otDiagram:
			return eaComBase.Repository.GetDiagramByID(id);
		case MelteBex.Components.EAAddinFramework.Contracts.Types.ObjectType.otElement:
			return eaComBase.Repository.GetElementByID(id);
		case MelteBex.Components.EAAddinFramework.Contracts.Types.ObjectType.otModel:
			return eaComBase.Repository.GetPackageByID(id);
		case MelteBex.Components.EAAddinFramework.Contracts.Types.ObjectType.otPackage:
			return eaComBase.Repository.GetPackageByID(id);
		case MelteBex.Components.EAAddinFramework.Contracts.Types.ObjectType.otAttribute:
			return eaComBase.Repository.GetAttributeByID(id);
		case MelteBex.Components.EAAddinFramework.Contracts.Types.ObjectType.otMethod:
			return eaComBase.Repository.GetMethodByID(id);
		default:
			return null;
		}
	}

	 /// <summary>
	 /// The same mapping as GetObjectById, keyed by GUID. Unlike GetObjByGuid, it probes only the
	 /// requested kind and catches no exceptions, so a failing diagram lookup reaches the caller.
	 /// ShowInProjectView and GetObjForGuid depend on it.
	 /// </summary>
	 object GetObjectByGuid(MelteBex.Components.EAAddinFramework.Contracts.Types.ObjectType type, string guid)
	{
		if (eaComBase?.Repository == null)
		{
			return null;
		}
		switch (type)
		{
		case MelteBex.Components.EAAddinFramework.Contracts.Types.ObjectType.otConnector:
			return eaComBase.Repository.GetConnectorByGuid(guid);
		case MelteBex.Components.EAAddinFramework.Contracts.Types.ObjectType.otDiagram:
			return eaComBase.Repository.GetDiagramByGuid(guid);
		case MelteBex.Components.EAAddinFramework.Contracts.Types.ObjectType.otElement:
			return eaComBase.Repository.GetElementByGuid(guid);
		case MelteBex.Components.EAAddinFramework.Contracts.Types.ObjectType.otModel:
			return eaComBase.Repository.GetPackageByGuid(guid);
		case MelteBex.Components.EAAddinFramework.Contracts.Types.ObjectType.otPackage:
			return eaComBase.Repository.GetPackageByGuid(guid);
		case MelteBex.Components.EAAddinFramework.Contracts.Types.ObjectType.otAttribute:
			return eaComBase.Repository.GetAttributeByGuid(guid);
		case MelteBex.Components.EAAddinFramework.Contracts.Types.ObjectType.otMethod:
			return eaComBase.Repository.GetMethodByGuid(guid);
		default:
			return null;
		}
	}
}
