/*
 * Pairs a target name with a data item, with a comparer for using contexts as keys.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace ZallaLor.Common.Navigation;

public class NavigationContext
{
    public string Target { get; set; }
    public object DataItem { get; set; }

    public class EqualityComparer : EqualityComparer<NavigationContext>
    {
        public override bool Equals(NavigationContext x, NavigationContext y)
        {
            // A null on either side counts as unequal, even when both are null.
            if (x == null || y == null)
                return false;

            // Target compares as string values. DataItem is typed object, so == compares
            // references.
            if (x.Target == y.Target && x.DataItem == y.DataItem)
            {
                return true;
            }

            return false;
        }

        public override int GetHashCode([DisallowNull] NavigationContext obj)
        {
            int hashCode = obj.Target.GetHashCode();
            hashCode ^= obj.DataItem.GetHashCode();
            Debug.WriteLine(hashCode);

            return 1;
        }
    }
}
