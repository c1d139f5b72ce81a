/*
 * Relationship rule allowing one item type to relate to another through a given relationship type,
 * with a flag for coverage. Its values are fixed at construction. One constructor keeps the type
 * objects and reads their ids. The other takes ids only and leaves FromType and ToType null.
 */
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Models;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models
{
    public class JamaRelationRule
    {
        private readonly int _id;
        private readonly bool _forCoverage;
        private readonly int _fromTypeId;
        private readonly IItemType<int>? _fromType;
        private readonly int _toTypeId;
        private readonly IItemType<int>? _toType;
        private readonly int _relationshipTypeId;

        /// <summary>
        /// fromType and toType must not be null, because their Id is read here.
        /// </summary>
        public JamaRelationRule(int id, bool forCoverage, IItemType<int> fromType, IItemType<int> toType, int relationshipTypeId)
        {
            _id = id;
            _fromType = fromType;
            _fromTypeId = fromType.Id;
            _toTypeId = toType.Id;
            _toType = toType;
            _relationshipTypeId = relationshipTypeId;
            _forCoverage = forCoverage;
        }

        /// <summary>
        /// Id-only form. FromType and ToType stay null, so callers must rely on FromTypeId and
        /// ToTypeId.
        /// </summary>
        public JamaRelationRule(int id, bool forCoverage, int fromTypeId, int toTypeId, int relationshipTypeId)
        {
            _id = id;
            _forCoverage = forCoverage;
            _fromTypeId = fromTypeId;
            _toTypeId = toTypeId;
            _relationshipTypeId = relationshipTypeId;
        }

        public int Id => _id;

        public bool ForCoverage => _forCoverage;

        public int FromTypeId => _fromTypeId;

        public IItemType<int>? FromType => _fromType;

        public int ToTypeId => _toTypeId;

        public IItemType<int>? ToType => _toType;

        public int RelationshipTypeId => _relationshipTypeId;
    }
}
