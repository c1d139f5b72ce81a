/*
 * Relation between two Jama items that adds numeric end ids, an ignore flag and a way to swap its
 * ends. ExchangeEnds swaps keys, ids and endpoint objects together and sets IsReversed. No member
 * here sets IsReversed back to false. Ignore only raises a flag that callers read through
 * IgnoreRelation.
 */
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Models;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models
{
    public class JamaItemRelation : ItemRelation<int>
    {
        private bool _isReversed;
        private int _sourceId;
        private int _targetId;
        private bool _ignoreRelation;

        public JamaItemRelation(string sourceKey, string targetKey, bool isSuspect, string relationShipTypeName) : base(
            sourceKey, targetKey, isSuspect, relationShipTypeName)
        {

        }

        public bool IsReversed => _isReversed;

        public int SourceId
        {
            get => _sourceId;
            set => _sourceId = value;
        }

        public int TargetId
        {
            get => _targetId;
            set => _targetId = value;
        }

        public bool IgnoreRelation
        {
            get => _ignoreRelation;
            // Only Ignore sets this, and nothing here clears it.
            private set => _ignoreRelation = value;
        }

        public void Ignore()
        {
            IgnoreRelation = true;
        }

        /// <summary>
        /// All three pairs are swapped together so keys, ids and objects keep describing the same
        /// ends. Calling it twice restores the original ends, but IsReversed stays true.
        /// </summary>
        public void ExchangeEnds()
        {
            var cacheSourceKey = SourceKey;
            SourceKey = TargetKey;
            TargetKey = cacheSourceKey;

            var cachedSourceId = SourceId;
            SourceId = TargetId;
            TargetId = cachedSourceId;

            var cachedSource = Source;

            Source = Target;
            Target = cachedSource;

            _isReversed = true;
        }
    }
}
