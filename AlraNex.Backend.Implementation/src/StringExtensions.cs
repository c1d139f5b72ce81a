/*
 * Strips a leading prefix: if both strings are non-empty and fqn starts with name, the remainder
 * is returned, otherwise fqn unchanged.
 */
using System;

namespace AlraNex.Backend.Implementation
{
   internal static class StringExtensions
   { 
      public static string RemovePrefixWith(this string fqn, string name)
      {
         if(!string.IsNullOrEmpty(fqn) && !string.IsNullOrEmpty(name) && fqn.StartsWith(name))
         {
            return fqn.Substring(name.Length);
         }

         return fqn;
      }
   }
}
