// Stand-in for Telerik UI for Blazor rendering plain HTML: the data source request/result and
// ToDataSourceResult (paging of a sequence).
using System.Collections;
using Telerik.DataSource;

namespace Telerik.DataSource
{
	public class DataSourceRequest
	{
		public int Page { get; set; } = 1;
		/// <summary>Rows per page; 0 returns all rows.</summary>
		public int PageSize { get; set; }
	}

	public class DataSourceResult
	{
		public IEnumerable Data { get; set; }
		public int Total { get; set; }
	}
}

namespace Telerik.DataSource.Extensions
{
	public static class QueryableExtensions
	{
		/// <summary>The requested page of the source and the source's total count.</summary>
		public static DataSourceResult ToDataSourceResult<T>(this IEnumerable<T> source, DataSourceRequest request)
		{
			var all = source.ToList();
			var page = request.PageSize > 0 ? all.Skip((Math.Max(request.Page, 1) - 1) * request.PageSize).Take(request.PageSize) : all;
			return new DataSourceResult { Data = page.ToList(), Total = all.Count };
		}
	}
}
