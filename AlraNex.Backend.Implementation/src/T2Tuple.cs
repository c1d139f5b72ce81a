/*
 * Immutable pair with value equality, usable as a dictionary or set key: Equals and GetHashCode
 * both compare Parent and Child through the default equality comparers.
 */
using System.Diagnostics;

namespace AlraNex.Backend.Implementation
{
   /// <summary>
   /// Basic Tuple (2 elemnts)
   /// </summary>
   /// <typeparam name="T0">Parent</typeparam>
   /// <typeparam name="T1">Child</typeparam>
   internal sealed class T2Tuple<T0, T1>
   {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private readonly T0 _parent;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private readonly T1 _child;

      public T0 Parent => _parent;

      public T1 Child => _child;

      [DebuggerHidden]
      public T2Tuple(T0 parent, T1 child)
      {
         _parent = parent;
         _child = child;
      }

      [DebuggerHidden]
      public override bool Equals(object obj)
      {
         T2Tuple<T0, T1> t = obj as T2Tuple<T0, T1>;
         // Reference equality short-circuits; a null or differently typed obj makes the as-cast
         // yield null, so the result is false.
         return this == t || t != null && System.Collections.Generic.EqualityComparer<T0>.Default.Equals(_parent, t._parent) && System.Collections.Generic.EqualityComparer<T1>.Default.Equals(_child, t._child);
      }

      [DebuggerHidden]
      public override int GetHashCode()
      {
         // Combines both parts with a fixed seed and multiplier; unchecked lets overflow wrap
         // instead of throwing, and null parts hash through the default comparer.
         return unchecked((-1122313160 * -1521134295 + System.Collections.Generic.EqualityComparer<T0>.Default.GetHashCode(_parent)) * -1521134295 + System.Collections.Generic.EqualityComparer<T1>.Default.GetHashCode(_child));
      }

      [DebuggerHidden]
      public override string ToString()
      {
         // Null parts format as empty text; the doubled braces print literal braces, e.g. { Parent
         // = a, Child = b }.
         return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{{ Parent = {0}, Child = {1} }}", new object[]
         {
            Parent?.ToString(),
            Child?.ToString()
         });
      }
   }
}
