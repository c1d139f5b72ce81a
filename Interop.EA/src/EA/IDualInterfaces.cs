// Dual interfaces of the EA type library that the pieces here lack. Each lists the members its
// coclass (XClass) declares, or, where no coclass piece stands here, the members the add-in code
// calls. DispIds are those of the coclass pieces.
using System.Collections;
using System.Runtime.InteropServices;

namespace EA
{
    /// <summary>
    /// Series of a chart. The Add methods feed in data points, stock bars or box plots, and the Set
    /// methods style the series; GetDataPointCount and GetDataPointValue read the points back by
    /// index.
    /// </summary>
    public interface IDualChartSeries
    {
        /// <summary>
        /// AddDataPoint takes only a Y value. AddDataPoint2 also takes an explicit X, and
        /// AddDataPoint3 takes a category label in place of X.
        /// </summary>
        [DispId(10)] int AddDataPoint(double dblY);
        [DispId(11)] int AddDataPoint2(double dblY, double dblX);
        [DispId(12)] void SetFrameStyle(ChartFrameStyle frameStyle);
        [DispId(13)] void SetWireFrame(bool bWireFrame);
        [DispId(14)] void SetLevelRangeMode(ChartLevelRangeMode mode);
        [DispId(15)] void SetColorMapCount(int Count);
        [DispId(16)] void SetColorMode(ChartColorMode mode);
        [DispId(17)] void SetSurfaceType(ChartSurfaceType surfaceType);
        /// <summary>
        /// The colours arrive typed as a plain object, so the compiler checks nothing about their
        /// shape or element type.
        /// </summary>
        [DispId(18)] void AddSurfaceColours(object colors);
        [DispId(19)] void SetFrameColor(int frameColor);
        [DispId(20)] void SetDrawFlat(bool bDrawFlat);
        [DispId(21)] ChartFormatSeries GetSeriesFormat();
        [DispId(22)] void CloseShape(bool __MIDL__IDualChartSeries0001, bool __MIDL__IDualChartSeries0002);
        [DispId(23)] void SetGroupID(int __MIDL__IDualChartSeries0003);
        [DispId(24)] void SetGradientType(int __MIDL__IDualChartSeries0004);
        [DispId(25)] void SetBarShape(int __MIDL__IDualChartSeries0005);
        /// <summary>
        /// A point is addressed by two indices, the point and a component within it. It comes back
        /// as a ChartDataValue object rather than as a number.
        /// </summary>
        [DispId(26)] ChartDataValue GetDataPointValue(int pointIndex, int componentIndex);
        [DispId(27)] int GetDataPointCount();
        /// <summary>
        /// The timestamp is typed as object, not DateTime, so a wrongly typed value is not caught
        /// at compile time.
        /// </summary>
        [DispId(28)] void AddStockData(double dblOpen, double dblHigh, double dblLow, double dblClose, object dateTime);
        [DispId(29)] void SetStockSeriesType(int seriesType);
        [DispId(30)] void SetRelatedAxis(string axisName, int nIndex);
        [DispId(31)] int AddDataPoint3(string Category, double dblY);
        [DispId(32)] int AddBoxPlotData(double dblAverage, double dblMin, double dblQ1, double dblQ2, double dblQ3, double dblMax, double dblNotch);
        [DispId(33)] void SetLegendLabelContent(int labelMask);
        [DispId(34)] void SetDefaultFillGradientType(int gradientType);
        [DispId(35)] void EnableFitDiagramArea(bool bFitToDiagram);
    }

    /// <summary>
    /// A grid of cells addressed by row and column. Cells go in and come out as object, so values
    /// are untyped. SetCell, SetGridSize and Update report their outcome as bool, next to
    /// GetLastError.
    /// </summary>
    public interface IDualElementGrid
    {
        [DispId(1)] string GetLastError();
        [DispId(2)] object GetCell(int nRow, int nCol);
        [DispId(3)] bool SetCell(int nRow, int nCol, object data);
        [DispId(4)] int GetRowCount();
        [DispId(5)] int GetColumnCount();
        [DispId(6)] bool Update();
        [DispId(7)] bool SetGridSize(int nRow, int nCol);
    }

    public interface IDualFeatureLink
    {
        [DispId(9)] string GetLastError();
    }

    public interface IDualFile
    {
        [DispId(6)] bool Update();
        [DispId(7)] string GetLastError();
    }

    public interface IDualClient
    {
        [DispId(10)] bool Update();
        [DispId(11)] string GetLastError();
    }

    /// <summary>
    /// DispId 0 marks Get as the default member, so late-bound callers reach it without naming it.
    /// Its index is typed object, so the compiler accepts any value there.
    /// </summary>
    public interface _EventProperties : IEnumerable
    {
        [DispId(0)] EventProperty Get(object index);
    }

    /// <summary>
    /// GetAt, GetByName and AddNew all hand out object, so callers cast to the coclass interface
    /// they expect, as in (Element)elements.GetAt(0). A wrong cast fails only at run time with
    /// InvalidCastException.
    /// </summary>
    public interface IDualCollection : IEnumerable
    {
        /// <summary>
        /// Count and every index are short, which caps what they can express at 32767. A loop with
        /// an int counter must cast it to short before calling GetAt or DeleteAt.
        /// </summary>
        short Count { get; }
        [DispId(0)] object GetAt(short index);
        /// <summary>
        /// DeleteAt carries its own Refresh flag, while Delete has none; Refresh also exists as a
        /// separate call.
        /// </summary>
        [DispId(3)] void DeleteAt(short index, bool Refresh);
        [DispId(4)] string GetLastError();
        [DispId(5)] object GetByName(string Name);
        [DispId(6)] void Refresh();
        [DispId(7)] object AddNew(string Name, string Type);
        [DispId(8)] void Delete(short index);
    }

    /// <summary>
    /// The model root. The GetXByID and GetXByGuid lookups turn the int ids and GUID strings
    /// carried by elements, packages, connectors, diagrams, methods and attributes back into
    /// objects. The output methods work on tabs named by string.
    /// </summary>
    public interface IDualRepository
    {
        Collection Models { get; }
        string ConnectionString { get; }
        string InstanceGUID { get; }
        string ProjectGUID { get; }
        int LibraryVersion { get; }
        EAEditionTypes EAEdition { get; }
        EAEditionTypes EAEditionEx { get; }
        [DispId(55)] Element GetElementByGuid(string GUID);
        [DispId(82)] Method GetMethodByGuid(string GUID);
        [DispId(12)] Element GetElementByID(int ElementID);
        [DispId(26)] Package GetPackageByGuid(string GUID);
        [DispId(56)] Connector GetConnectorByGuid(string GUID);
        [DispId(81)] Attribute GetAttributeByGuid(string GUID);
        /// <summary>
        /// WriteOutput targets a tab by name. CreateOutputTab, EnsureOutputVisible, ClearOutput and
        /// RemoveOutputTab take the same name, so the string must match exactly across these calls.
        /// </summary>
        [DispId(52)] void WriteOutput(string Name, string String, int ID);
        /// <summary>
        /// Unlike GetDiagramByID, which returns Diagram, this lookup returns object, so the caller
        /// must cast the result.
        /// </summary>
        [DispId(65)] object GetDiagramByGuid(string GUID);
        [DispId(13)] Package GetPackageByID(int PackageID);
        [DispId(20)] Diagram GetCurrentDiagram();
        [DispId(54)] void EnsureOutputVisible(string Name);
        [DispId(30)] void CloseDiagram(int DiagramID);
        [DispId(23)] Package GetTreeSelectedPackage();
        /// <summary>
        /// The selection comes back as a bare object. GetContextItem instead returns the item's
        /// kind as ObjectType and hands the item itself through its out parameter.
        /// </summary>
        [DispId(69)] object GetTreeSelectedObject();
        [DispId(21)] Connector GetConnectorByID(int ConnectorID);
        [DispId(63)] void ShowInProjectView(object Object);
        [DispId(32)] void SaveDiagram(int DiagramID);
        [DispId(33)] void ReloadDiagram(int DiagramID);
        [DispId(29)] void OpenDiagram(int DiagramID);
        [DispId(17)] Project GetProjectInterface();
        [DispId(111)] Method GetMethodByID(int MethodID);
        [DispId(15)] Diagram GetDiagramByID(int DiagramID);
        [DispId(58)] ObjectType GetContextItem(out object Item);
        [DispId(110)] Attribute GetAttributeByID(int AttributeID);
        [DispId(50)] void CreateOutputTab(string Name);
        [DispId(51)] void RemoveOutputTab(string Name);
        [DispId(53)] void ClearOutput(string Name);
        [DispId(106)] void SaveAllDiagrams();
        [DispId(83)] void RemoveTab(string Name);
        [DispId(96)] void RefreshOpenDiagrams(bool FullReload);
        [DispId(10)] bool OpenFile(string FilePath);
        /// <summary>
        /// IsTabOpen returns an int, not a bool, so callers compare the number rather than testing
        /// it as a flag.
        /// </summary>
        [DispId(86)] int IsTabOpen(string TabName);
        [DispId(35)] void CloseFile();
        [DispId(61)] void RefreshModelView(int PackageID);
        [DispId(143)] void ReloadPackage(int PackageID);
    }

    /// <summary>
    /// PackageID is the int that GetPackageByID on the repository takes, and ElementID the one
    /// GetElementByID takes. Attributes, Methods, Connectors and TaggedValues are Collection
    /// objects read through GetAt. Update returns bool.
    /// </summary>
    public interface IDualElement
    {
        string Alias { get; set; }
        Collection Attributes { get; set; }
        int ClassifierID { get; set; }
        object CompositeDiagram { get; set; }
        Collection Connectors { get; set; }
        System.DateTime Created { get; set; }
        Collection Diagrams { get; set; }
        string ElementGUID { get; set; }
        int ElementID { get; set; }
        Collection Elements { get; set; }
        bool IsComposite { get; set; }
        bool Locked { get; set; }
        string MetaType { get; set; }
        Collection Methods { get; set; }
        System.DateTime Modified { get; set; }
        string Name { get; set; }
        string Notes { get; set; }
        ObjectType ObjectType { get; set; }
        int PackageID { get; set; }
        int ParentID { get; set; }
        string Status { get; set; }
        string Stereotype { get; set; }
        string StereotypeEx { get; set; }
        /// <summary>
        /// Subtype is an int on elements, while on connectors it is a string.
        /// </summary>
        int Subtype { get; set; }
        Collection TaggedValues { get; set; }
        string Type { get; set; }
        bool Update();
    }

    public interface IDualDiagram
    {
        System.DateTime CreatedDate { get; set; }
        string DiagramGUID { get; set; }
        int DiagramID { get; set; }
        Collection DiagramLinks { get; set; }
        Collection DiagramObjects { get; set; }
        string MetaType { get; set; }
        System.DateTime ModifiedDate { get; set; }
        string Name { get; set; }
        string Notes { get; set; }
        ObjectType ObjectType { get; set; }
        int PackageID { get; set; }
        int ParentID { get; set; }
        string Stereotype { get; set; }
        string StereotypeEx { get; set; }
        string Type { get; set; }
        Collection SelectedObjects { get; set; }
        Connector SelectedConnector { get; set; }
        bool Update();
    }

    /// <summary>
    /// Placement of an element on a diagram. It carries only the ElementID, which GetElementByID on
    /// the repository takes to reach the element itself.
    /// </summary>
    public interface IDualDiagramObject
    {
        int ElementID { get; set; }
    }

    /// <summary>
    /// Carries only the ConnectorID, which GetConnectorByID on the repository takes to reach the
    /// connector.
    /// </summary>
    public interface IDualDiagramLink
    {
        int ConnectorID { get; set; }
    }

    public interface IDualConnector
    {
        string Alias { get; set; }
        int ClientID { get; set; }
        string ConnectorGUID { get; set; }
        int ConnectorID { get; set; }
        int DiagramID { get; set; }
        string MetaType { get; set; }
        string Name { get; set; }
        string Notes { get; set; }
        ObjectType ObjectType { get; set; }
        int SequenceNo { get; set; }
        string Stereotype { get; set; }
        string StereotypeEx { get; set; }
        /// <summary>
        /// Subtype is a string here, unlike the int Subtype on elements.
        /// </summary>
        string Subtype { get; set; }
        int SupplierID { get; set; }
        Collection TaggedValues { get; set; }
        string Type { get; set; }
        bool Update();
    }

    public interface IDualAttribute
    {
        string Alias { get; set; }
        string AttributeGUID { get; set; }
        int AttributeID { get; set; }
        int ClassifierID { get; set; }
        string Default { get; set; }
        string Name { get; set; }
        string Notes { get; set; }
        ObjectType ObjectType { get; set; }
        int ParentID { get; set; }
        string Stereotype { get; set; }
        string StereotypeEx { get; set; }
        Collection TaggedValues { get; set; }
        string Type { get; set; }
        string Visibility { get; set; }
        bool Update();
    }

    public interface IDualMethod
    {
        string Alias { get; set; }
        string Behavior { get; set; }
        /// <summary>
        /// ClassifierID is a string on methods and parameters, while attributes and elements carry
        /// it as an int. Comparing it with an ElementID therefore needs a conversion.
        /// </summary>
        string ClassifierID { get; set; }
        string Code { get; set; }
        string MethodGUID { get; set; }
        int MethodID { get; set; }
        string Name { get; set; }
        string Notes { get; set; }
        ObjectType ObjectType { get; set; }
        Collection Parameters { get; set; }
        int ParentID { get; set; }
        string ReturnType { get; set; }
        string Stereotype { get; set; }
        string StereotypeEx { get; set; }
        Collection TaggedValues { get; set; }
        string Visibility { get; set; }
        bool Update();
    }

    /// <summary>
    /// Attribute tags and connector tags declare the same members: Name, Value, Notes, FQName,
    /// TagID and TagGUID, plus an Update that returns bool.
    /// </summary>
    public interface IDualAttributeTag
    {
        string FQName { get; set; }
        string Name { get; set; }
        string Notes { get; set; }
        ObjectType ObjectType { get; set; }
        string TagGUID { get; set; }
        int TagID { get; set; }
        string Value { get; set; }
        bool Update();
    }

    public interface IDualConnectorTag
    {
        string FQName { get; set; }
        string Name { get; set; }
        string Notes { get; set; }
        ObjectType ObjectType { get; set; }
        string TagGUID { get; set; }
        int TagID { get; set; }
        string Value { get; set; }
        bool Update();
    }

    /// <summary>
    /// PutDiagramImageToFile names the diagram by its GUID string, not by its DiagramID, and
    /// returns bool.
    /// </summary>
    public interface IDualProject
    {
        bool ReloadProject();
        bool PutDiagramImageToFile(string DiagramGUID, string FileName, int Type);
    }

    // EA's mail interface; no code here calls its members.
    public interface IDualMailInterface { }
}
