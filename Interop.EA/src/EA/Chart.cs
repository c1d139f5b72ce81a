/*
 * Declares managed views of chart objects that a COM server exposes through IDispatch, so .NET
 * code can build a chart, add data points and adjust axes, data labels, 3D rendering, box-plot
 * values and series formatting. Every call is late-bound: the runtime turns each member into an
 * IDispatch invoke by its DispId, sending strings as BSTRs and object values as VARIANTs. IChart
 * is the entry point, and its getters return further objects (series, axes, the 3D diagram, label
 * options) as interface pointers for the caller to drive next. No member has a managed body, so
 * all chart state lives in the COM object.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport tells the runtime the interface is defined by the COM server, so this Guid and
    /// every DispId below must match the server's type library; FHidden only hides the interface
    /// from type browsers.
    /// </summary>
    [Guid("0B6ED060-0333-42BB-8CA8-8AC8F20FB743")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface IChart
    {
        /// <summary>
        /// Getter and setter share DispId 1, so the runtime issues a property get or put on the
        /// same dispatch member, and the string crosses as a BSTR both ways.
        /// </summary>
        [DispId(1)]
        string Title { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// SetChartType (DispId 13) takes a category and a type together with redraw and axis-reset
        /// flags, which these plain property setters cannot pass.
        /// </summary>
        [DispId(2)]
        ChartCategory Category { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(3)]
        ChartType Type { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Method DispIds start at 10, after the properties at 1 to 3. The number, not the
        /// declaration order, picks the server member, so reordering members here is harmless but
        /// renumbering one breaks its call.
        /// </summary>
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)] [return: MarshalAs(UnmanagedType.Interface)]
        ChartSeries CreateSeries([MarshalAs(UnmanagedType.BStr)] string SeriesName);
        
        /// <summary>
        /// Arguments go to the server by position, so chColor, chType and chCategory must stay in
        /// this order; chColor is a plain int with no managed check.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)] [return: MarshalAs(UnmanagedType.Interface)]
        ChartSeries CreateSeriesEx([MarshalAs(UnmanagedType.BStr)] string Name, int chColor, ChartType chType, ChartCategory chCategory);
        
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void SetCurveType(ChartCurveType curveType);
        
        /// <summary>
        /// The two bool flags travel as VARIANT booleans through IDispatch.
        /// </summary>
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void SetChartType(ChartCategory Category, ChartType ChartType, bool bRedraw, bool bResetAxisRange);
        
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void ShowDataMarkers(bool bShow, int nSize, ChartMarkerShape markerShape);
        
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void ShowDataLabels(bool bShow, bool bDrawBorder, bool bDropLineToMarker, double dblAngle);
        
        [DispId(16), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void SetThemeOpacity(int opacity);
        
        /// <summary>
        /// Among the members here, only SetChartType and IChartDiagram3D.SetDrawWallOptions take a
        /// redraw flag; the data-adding calls take none.
        /// </summary>
        [DispId(17), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void Redraw();
        
        /// <summary>
        /// Returns an int, unlike AddChartData, which returns nothing; the server defines what the
        /// value means, and nSeries is passed through unchecked.
        /// </summary>
        [DispId(18), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        int AddChartDataYY1([MarshalAs(UnmanagedType.BStr)] string CategoryName, double Y, double Y1, int nSeries);
        
        /// <summary>
        /// Takes no category name, unlike AddChartData and AddChartDataYY1.
        /// </summary>
        [DispId(19), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        int AddChartDataYXZ(double Y, double X, double Z, int nSeries);
        
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)] [return: MarshalAs(UnmanagedType.Interface)]
        ChartDiagram3D GetDiagram3D();
        
        [DispId(21), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)] [return: MarshalAs(UnmanagedType.Interface)]
        ChartAxis GetChartAxis(ChartAxisType axis);
        
        /// <summary>
        /// GetSeriesCount and GetSeries let a caller walk the chart's series; nothing on the
        /// managed side range-checks the index, so a bad index is left to the server.
        /// </summary>
        [DispId(22), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        int GetSeriesCount();
        
        [DispId(23), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)] [return: MarshalAs(UnmanagedType.Interface)]
        ChartSeries GetSeries(int index);
        
        /// <summary>
        /// The axis is a raw int here, as in ShowAxis, while GetChartAxis takes the ChartAxisType
        /// enum, so callers must supply a number the server accepts.
        /// </summary>
        [DispId(24), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void ShowAxisIntervalInterlacing(int axis);
        
        /// <summary>
        /// The __MIDL__ parameter names carry no meaning for dispatch, because arguments are passed
        /// by position; renaming them is harmless.
        /// </summary>
        [DispId(25), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void SetSeriesShadow(bool __MIDL__IChart0000);
        
        [DispId(26), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void ShowAxis(int AxisIndex, bool bShow, bool bForceShow);
        
        [DispId(27), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void EnableResizeAxes(bool bCanResize);
        
        /// <summary>
        /// Adds one Y value under a category; AddChartDataYY1 also takes Y1 and returns an int.
        /// </summary>
        [DispId(28), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void AddChartData([MarshalAs(UnmanagedType.BStr)] string CategoryName, double Y, int nSeries);
        
        [DispId(29), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)] [return: MarshalAs(UnmanagedType.Interface)]
        ChartDataLabelOptions GetDataLabelOptions();
    }

    [Guid("1C960411-1256-4B15-AFF0-6961AF00BCED")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface IChartAxis
    {
        /// <summary>
        /// A plain bool here, unlike IChartDataLabelOptions.Visible, which is a VARIANT-typed
        /// object.
        /// </summary>
        [DispId(1)]
        bool Visible { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(2), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void SetFixedDisplayRange(double fmin, double fmax);
        
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void ShowMajorGridLines(bool bShow);
        
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void EnableMajorUnitIntervalInterlacing(bool bEnable);
        
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void SetAxisName([MarshalAs(UnmanagedType.BStr)] string Name, bool bShowNameOnAxis);
        
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void SetDataFormat([MarshalAs(UnmanagedType.BStr)] string fmtString, bool bFmtAsDate);
        
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void SetDisplayUnits(double funits);
        
        /// <summary>
        /// SetCrossType, SetTickMark and SetLabelType take raw ints rather than enums, and nothing
        /// here validates them before the invoke.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void SetCrossType(int __MIDL__IChartAxis0000);
        
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void SetTickMark(int __MIDL__IChartAxis0001);
        
        /// <summary>
        /// Returns another axis object, which the caller can drive through the same members; the
        /// four arguments go by position.
        /// </summary>
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)] [return: MarshalAs(UnmanagedType.Interface)]
        ChartAxis Split(double dblPercent, int nGapInPixels, bool bAxisAtTop, int nflags);
        
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void SetLabelType(int __MIDL__IChartAxis0002);
        
        /// <summary>
        /// The returned BSTR is copied into a managed string, and the marshaler frees the BSTR.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)] [return: MarshalAs(UnmanagedType.BStr)]
        string GetLabel();
        
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)] [return: MarshalAs(UnmanagedType.BStr)]
        string GetGuid();
    }

    /// <summary>
    /// Unlike the other interfaces here, it lacks FHidden, so type browsers list it. Each value is
    /// read or written by a separate method call rather than a property, so each access is its own
    /// round trip.
    /// </summary>
    [Guid("E037AD45-4E44-467C-B648-081529352873")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IChartBoxPlotData
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        bool IsEmpty();
        
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        double GetMin();
        
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        double GetMax();
        
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        double GetQ1();
        
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        double GetQ2();
        
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        double GetQ3();
        
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        double GetAverage();
        
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        double GetNotch();
        
        /// <summary>
        /// Setters sit 8 DispIds above their getters: IsEmpty is 1 and SetEmpty 9, GetMin is 2 and
        /// SetMin 10, and so on up to GetNotch 8 and SetNotch 16. Adding a member here must keep
        /// this numbering aligned with the server.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void SetEmpty(bool __MIDL__IChartBoxPlotData0000);
        
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void SetMin(double __MIDL__IChartBoxPlotData0001);
        
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void SetMax(double __MIDL__IChartBoxPlotData0002);
        
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void SetQ1(double __MIDL__IChartBoxPlotData0003);
        
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void SetQ2(double __MIDL__IChartBoxPlotData0004);
        
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void SetQ3(double __MIDL__IChartBoxPlotData0005);
        
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void SetAverage(double __MIDL__IChartBoxPlotData0006);
        
        [DispId(16), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void SetNotch(double __MIDL__IChartBoxPlotData0007);
    }

    [Guid("EE16654B-1DF4-4BA4-9EE0-2553BAE15B82")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface IChartDataLabelOptions
    {
        /// <summary>
        /// An object marshalled as UnmanagedType.Struct is sent as a VARIANT, so the caller may
        /// pass any value the server can convert. The value read back carries whatever VARIANT type
        /// the server chose, so it should not be cast blindly.
        /// </summary>
        [DispId(1)]
        object Visible { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [param: MarshalAs(UnmanagedType.Struct)] [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// The lowercase name does not matter for dispatch, since the call goes by DispId 2.
        /// </summary>
        [DispId(2)]
        object underline { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [param: MarshalAs(UnmanagedType.Struct)] [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(3)]
        object Border { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [param: MarshalAs(UnmanagedType.Struct)] [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Position and Content are raw ints with no enum, so valid values come only from the
        /// server.
        /// </summary>
        [DispId(4)]
        int Position { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(5)]
        int Content { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

    [Guid("23139BD0-3C76-48F5-BA64-B5ED0110A1AD")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface IChartDataValue
    {
        /// <summary>
        /// The empty flag is kept apart from the number, so a reader should call IsEmpty before
        /// trusting GetValue.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        bool IsEmpty();
        
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void SetEmpty(bool bEmpty);
        
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void SetValue(double fValue);
        
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        double GetValue();
    }

    [Guid("96BE041A-9427-4257-B7A5-4AD83D4D3C01")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface IChartDiagram3D
    {
        /// <summary>
        /// Only DispIds 10 and 11 are reachable through this interface; renderType and options are
        /// raw ints the server interprets.
        /// </summary>
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void SetRenderingType(int renderType);
        
        /// <summary>
        /// Passing bRedraw as false leaves any repaint to a later call.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void SetDrawWallOptions(int options, bool bRedraw);
    }

    [Guid("1BB000BB-17DF-4816-846D-04F082DC5039")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IChartFormatSeries
    {
        /// <summary>
        /// SetCurveType here has the same argument type as IChart.SetCurveType but is invoked as
        /// DispId 3 on this object rather than DispId 12 on the chart.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void SetSeriesOutlineDashStyle(ChartDashStyle dashStyle);
        
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void SetSeriesLineWidth(int Width);
        
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void SetCurveType(ChartCurveType curveType);
    }
}
