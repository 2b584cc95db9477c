using System;
using System.Collections;
using System.Collections.Generic;

namespace VypocetniGraf {
    //Operations ------- compares object1 with object2 and returns an integer that indicates whether the 
    //first value is less than, equal to, or greater than the second.
    //Less than zero - object1 is less to object2 : Zero - object1 is equal to object2.
    //Greater than zero - object1 is greater(or equal) object2.
    class DefaultComparer : IComparer {
        //obj1 - Object to compare obj2 - Object to compare.
        //Returns a value indicating the result of the comparison.
        public int Compare(Object obj1, Object obj2) {
            //porovnávají se obsahy obou instancí jako double
            return ((double)obj1).CompareTo(obj2);
        }
    }
}
