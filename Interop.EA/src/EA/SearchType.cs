/*
 * Two search orders with explicit values 1 and 2.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Serializable, Guid("00850BDD-836B-41EB-B8D9-173B53C730D9")]
    public enum SearchType
    {
        /// <summary>
        /// No member is 0, so default(SearchType) names neither order.
        /// </summary>
        searchDepthFirst = 1,
        searchBreadthFirst = 2
    }
}
