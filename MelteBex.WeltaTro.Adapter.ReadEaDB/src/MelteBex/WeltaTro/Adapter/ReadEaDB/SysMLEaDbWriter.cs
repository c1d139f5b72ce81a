using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using System.Data.Common;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using MelteBex.DataModels.MyUml;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB
{
    /// <summary>
    /// Describes how WeltaTro writes information in an EA database
    /// if the EA file contains information in the SysML format.
    /// </summary>
    public class SysMLEaDbWriter : EaDbWriterBase
    {
        private ISqlWriteCache? _rootPackage;
        private ISqlWriteCache? _modelPackage;
        
        /// <summary>
        /// Creates a new <see cref="SysMLEaDbWriter"/>.
        /// You must supply database connection information and
        /// a function which describes how to read the SysML stuff.
        /// </summary>
        /// <param name="providerString">The provider string.</param>
        /// <param name="dbConnection">Database connection object.</param>
        /// <param name="converterFactory">A function taking an IModelReader as input and returning another IModelReader.</param>
        /// <param name="confirmChangesHandler">A delegate for a custom handler to confirm exporting changes.</param>
        public SysMLEaDbWriter(string providerString, DbConnection dbConnection, Func<IModelReader, IModelReader> converterFactory, ConfirmChangesHandler? confirmChangesHandler = null) : base(providerString, dbConnection, converterFactory, confirmChangesHandler)
        {
            // Writers must be registered first, because the shared caches are only attached to
            // writers already in ElementsByKey.
            InitSpecialPackages();
            InitOrderedPackages();
        }

        /// <summary>
        /// Tasks are kept in the order they arrive.
        /// </summary>
        internal override IEnumerable<IWriteTask> OrderDependentTasks([DisallowNull] IEnumerable<IWriteTask> tasks)
        {
            return tasks;
        }

        internal override ISqlWriteCache? ResolveElement(IWriteTask writeTask)
        {
            // The parent notation type selects which registered table writer handles the task; an
            // unknown type yields null.
            var packageType = writeTask.MetaInfo.GetInfoTag(WeltaTroInfoTags.EaParentNotationType);

            // Before transport or standard packages are written, the root and model package
            // timeouts are made equal.
            if (packageType.Equals(WeltaTroInfoTags.MdaTransport) ||
                packageType.Equals(WeltaTroInfoTags.PackageStandard))
            {
                FixPackageOrder();
            }
            
            if (ElementsByKey.ContainsKey(packageType))
            {
                return ElementsByKey[packageType];
            }

            return null;
        }
        
        private void InitSpecialPackages()
        {
            _modelPackage = RegisterElement(new EaPackageTableWriter(Factory));
            _rootPackage = RegisterElement(new PackageTableWriter2(Factory));
            RegisterElement(new TaskTable(Factory));
            RegisterElement(new NoteTable(Factory));
            RegisterElement(new ScriptTable(Factory));
        }

        private void InitOrderedPackages()
        {
            // One package id cache and one object id cache are shared by all writers, so an id
            // recorded by one writer is seen by the others.
            var packageIdCache = new ConcurrentDictionary<string, string>();
            var objectIdCache = new ConcurrentDictionary<string, string>();

            foreach (var package in ElementsByKey.Values)
            {
                package.PackageIdCache = packageIdCache;
                package.ObjectIdCache = objectIdCache;
            }
        }

        private void FixPackageOrder()
        {
            if (_rootPackage != null &&
                _modelPackage != null)
            {
                // Whichever of the two values is larger is copied to the other, so both end up
                // with the maximum.
                if(_rootPackage.WritingTimeout > _modelPackage.ReadingTimeout)
                {
                    _modelPackage.ReadingTimeout = _rootPackage.WritingTimeout;
                }
                else if(_modelPackage.ReadingTimeout > _rootPackage.WritingTimeout)
                {
                    _rootPackage.WritingTimeout = _modelPackage.ReadingTimeout;
                }
            }
        }

        protected override void FixWriteTasks(HashSet<IWriteTask> createNewTasks, 
            HashSet<IWriteTask> updateTasks, HashSet<IWriteTask> deleteTasks)
        {
        }
    }
}
