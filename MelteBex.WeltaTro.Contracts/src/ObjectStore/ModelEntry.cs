using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using ProtoBuf;

namespace MelteBex.WeltaTro.Contracts.ObjectStore
{
    [DataContract, ProtoContract]
    public class ModelEntry : IObject
    {
        public ObjectId[] SubObjects => Objects;
        
        /// <summary>
        /// Holds the object hash.
        /// Do not use for any operation, since this property is not serialized.
        /// Cannot be de-serialized without an object id.
        /// Is only valid for objects already de-serialized, in all other cases this value will be null>
        /// </summary>
        [ProtoIgnore]
        public ObjectId ObjectId { get; private set; }

        [ProtoMember(1, IsPacked = false, IsRequired = false), DataMember(Name = "o")]
        public IIntermediateObject Object { get; private set; }

        [ProtoMember(2, IsPacked = false, IsRequired = false), DataMember(Name = "c"), DefaultValue(null)]
        public ObjectId[] Objects { get; private set; }

        [ProtoMember(3, IsPacked = false, IsRequired = false), DataMember(Name = "r"), DefaultValue(null)]
        public IntermediateReference[] References { get; private set; }

        [ProtoMember(4, IsPacked = false, IsRequired = false), DataMember(Name = "p")]
        public IntermediateReference OwnerReference { get; private set; }

        // For ProtoBuf
        private ModelEntry()
        {
            References = new IntermediateReference[0];
            Objects = new ObjectId[0];
        }

        public ModelEntry(IIntermediateObject intermediateObject)
            : this(intermediateObject, new ObjectId[0], new IntermediateReference[0])
        {
        }

        public ModelEntry(IIntermediateObject intermediateObject, ObjectId[] subObjects, IntermediateReference ownerReference,
            IntermediateReference[] remainingReferences)
        {
            // Sorting keeps both arrays ordered so Add and Remove can binary-search them and the
            // computed ObjectId does not depend on input order. The caller's arrays are sorted in
            // place.
            Array.Sort(subObjects, ObjectId.Comparer);
            Array.Sort(remainingReferences, IntermediateReference.Comparer);
            Object = intermediateObject;
            Objects = subObjects;
            References = remainingReferences;
            OwnerReference = ownerReference;
            ObjectId = ObjectId.Get(this);
        }


        /// <summary>
        /// Unlike the four-argument constructor, this one does not sort; subObjects and the
        /// non-owner references keep the order they were given in. The first reference in group
        /// "owner" becomes the owner reference and any further "owner" entries are dropped.
        /// </summary>
        public ModelEntry(IIntermediateObject intermediateObject, ObjectId[] subObjects, ICollection<IntermediateReference> references)
        {
            Object = intermediateObject;
            Objects = subObjects;

            var ownerReference = references.FirstOrDefault(reference => reference.GroupName == "owner");
            IntermediateReference[] others = references.Where(reference => reference.GroupName != "owner").ToArray();

            References = others;
            OwnerReference = ownerReference;
            ObjectId = ObjectId.Get(this);
        }


        /// <summary>
        /// Sets ObjectId after deserialization, because the parameterless constructor leaves it
        /// unset and it is not serialized.
        /// </summary>
        public static void AddObjectId(ModelEntry entry)
        {
            entry.ObjectId = ObjectId.Get(entry);
        }
        

        /// <summary>
        /// Use only, when the object ID is known, e.g. in the loaded DB context
        /// </summary>
        /// <param name="intermediateObject"></param>
        /// <param name="subObjects"></param>
        /// <param name="references"></param>
        /// <param name="ownerReference"></param>
        public ModelEntry(IIntermediateObject intermediateObject, ObjectId[] subObjects, IntermediateReference[] references,
            IntermediateReference ownerReference, ObjectId oid)
        {
            Object = intermediateObject;
            Objects = subObjects;
            References = references;
            OwnerReference = ownerReference;
            ObjectId = oid;
        }

        /// <summary>
        /// Keeps the children and references of existingTree but replaces the object, so the ID is
        /// recomputed from the new content.
        /// </summary>
        public ModelEntry(ModelEntry existingTree, IIntermediateObject intermediateObject)
        {
            Object = intermediateObject;
            Objects = existingTree.Objects;
            References = existingTree.References;
            OwnerReference = existingTree.OwnerReference;
            ObjectId = ObjectId.Get(this);
        }


        /// <summary>
        /// Each With/Without method returns a new entry built through the sorting constructor, so
        /// the result always has sorted lists and a fresh ID.
        /// </summary>
        public IObject WithoutObject(ObjectId withoutObject)
        {
            return new ModelEntry(Object, Remove(Objects, withoutObject), References, OwnerReference);
        }


        public IObject WithObject(ObjectId withObject)
        {
            return new ModelEntry(Object, Add(Objects, withObject), References, OwnerReference);
        }


        public ModelEntry WithOwnerReference(IntermediateReference ownerReference)
        {
            return new ModelEntry(Object, Objects, References, ownerReference);
        }
        
        
        public ModelEntry WithoutReferences(IEnumerable<IntermediateReference> references)
        {
            IntermediateReference[] newReferences = References;
            foreach (IntermediateReference reference in references)
            {
                newReferences = Remove(newReferences, reference);
            }
            return new ModelEntry(Object, Objects, newReferences, OwnerReference);
        }
        
        
        public ModelEntry WithoutReference(IntermediateReference reference)
        {
            return new ModelEntry(Object, Objects, Remove(References, reference), OwnerReference);
        }


        /// <summary>
        /// An owner reference is kept apart from References; adding one replaces the current owner
        /// instead of joining the list.
        /// </summary>
        public ModelEntry WithReference(IntermediateReference reference)
        {
            if (reference.GroupName == "owner")
            {
                return WithOwnerReference(reference);
            }

            return new ModelEntry(Object, Objects, Add(References, reference), OwnerReference);
        }

        /// <summary>
        /// Searches a copy sorted by the default comparer, as entries built unsorted (collection
        /// constructor, deserialization) hold their lists in any order, and returns that copy when
        /// o is already present, so no duplicates are added. For example, with a search result of
        /// -3 the insertion point is 2.
        /// </summary>
        private static T[] Add<T>(T[] objects, T o)
        {
            objects = objects.Order().ToArray();
            int index = Array.BinarySearch(objects, o);
            if (index >= 0)
            {
                return objects; // already there
            }

            index = ~index; // the complement of the search result is the insertion point
            T[] newArray = new T[objects.Length+1];

            Array.Copy(objects, 0, newArray, 0, index);
            Array.Copy(objects, index, newArray, index + 1, objects.Length - index);
            newArray[index] = o;

            return newArray;
        }

        /// <summary>
        /// Returns the sorted copy unchanged when o is absent. As in Add, the array is sorted first
        /// for the binary search to find o.
        /// </summary>
        private static T[] Remove<T>(T[] objects, T o)
        {
            T[] newArray;
            objects = objects.Order().ToArray();
            int index = Array.BinarySearch(objects, o);
            if (index >= 0)
            {
                newArray = new T[objects.Length - 1];
                Array.Copy(objects, 0, newArray, 0, index);
                Array.Copy(objects, index + 1, newArray, index, newArray.Length - index);
                return newArray;
            }

            return objects; // not there
        }
        
        #region Equality

        public ModelEntry(IIntermediateObject intermediateObject, ObjectId[] subObjects, IntermediateReference[] references,
            IntermediateReference ownerReference)
        {
            Object = intermediateObject;
            Objects = subObjects;
            References = references;
            OwnerReference = ownerReference;
            ObjectId = ObjectId.Get(this);
        }

        /// <summary>
        /// Equality depends only on ObjectId, so two entries with the same content hash are equal
        /// even when they are different instances.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is ModelEntry)) return false;

            var other = (ModelEntry) obj;
            return ObjectId == other.ObjectId;
        }

        public override int GetHashCode()
        {
            return ObjectId.GetHashCode();
        }
        #endregion

        #region Operators
        /// <summary>
        /// object.Equals handles null on either side before it calls the override.
        /// </summary>
        public static bool operator ==(ModelEntry a, ModelEntry b)
        {
            return object.Equals(a, b);
        }

        public static bool operator !=(ModelEntry a, ModelEntry b)
        {
            return !(a == b);
        }
        #endregion

    }
}
