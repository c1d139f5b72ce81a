using MelteBex.DataModels.MySysML2;

namespace MelteBex.DataModels.WeltaTro.ModelTyping
{
    /// <summary>
    /// Provides type definitions for SysMLv2.
    /// </summary>
    public sealed class SysMLTypeDefinitions
        : ObjectTypeDefinitions<AllSysMLTypes>
    {
        /// <summary>
        /// Namespace containing type definitions for SysMLv2.
        /// </summary>
        private const string SYSML_NAMESPACE = "MelteBex.DataModels.MySysML2";

        /// <summary>
        /// Initializes a new instance of the <see cref="SysMLTypeDefinitions"/> class.
        /// </summary>
        public SysMLTypeDefinitions()
            : base(
                assembly: typeof(IMySysMLElement).Assembly,
                model: "MySysML",
                unknownType: AllSysMLTypes.Unknown,
                defaultRootTypeNames: new[] { "IModelObject" })
        {
        }

        /// <inheritdoc />
        protected override bool IsModelInterfaceType(Type? type)
        {
            // Any type in a namespace that starts with the SysML namespace counts, including
            // nested namespaces.
            return type?.Namespace?.StartsWith(SYSML_NAMESPACE) == true || IsExtensionType(type);
        }

        /// <inheritdoc />
        protected override bool IsExtensionType(Type? type) => false;
    }
}
