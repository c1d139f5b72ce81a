/*
 * Holds one main guid plus two guid and id pairs as plain strings. The single-argument constructor
 * fills Guid and Guid1 with the same value and sets Guid1Id to empty, leaving Guid2 and Guid2Id
 * null. ToString returns Guid, which is null after the parameterless constructor.
 */
using System;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory
{
    public class GuidIdContainer
    {
        private string _guid;
        private string _guid1;
        private string _guid2;

        private string _guid1Id;
        private string _guid2Id;

        public GuidIdContainer()
        {
        }

        public GuidIdContainer(string guid)
        {
            Guid = guid;
            Guid1 = guid;
            Guid1Id = "";
        }

        public string Guid
        {
            get { return _guid; }
            set { _guid = value; }
        }

        public string Guid1
        {
            get { return _guid1; }
            set { _guid1 = value; }
        }

        public string Guid2
        {
            get { return _guid2; }
            set { _guid2 = value; }
        }

        public string Guid1Id
        {
            get { return _guid1Id; }
            set { _guid1Id = value; }
        }

        public string Guid2Id
        {
            get { return _guid2Id; }
            set { _guid2Id = value; }
        }

        public override String ToString()
        {
            return Guid;
        }
    }
}
