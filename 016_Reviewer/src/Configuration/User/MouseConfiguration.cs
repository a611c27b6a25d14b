using System;
using System.Xml.Serialization;
using Reviewer.DataStructure;

namespace Reviewer.Configuration.User
{
    /// <summary>
    /// Assigns a function to each mouse button. Equality is by value across the three buttons.
    /// </summary>
    [Serializable]
    public class MouseConfiguration
    {
        private MouseButtonFunction _leftMouse;
        private MouseButtonFunction _rightMouse;
        private MouseButtonFunction _middleMouse;

        public MouseButtonFunction LeftMouse
        {
            get { return _leftMouse; }
            set { _leftMouse = value; }
        }


        public MouseButtonFunction RightMouse
        {
            get { return _rightMouse; }
            set { _rightMouse = value; }
        }


        public MouseButtonFunction MiddleMouse
        {
            get { return _middleMouse; }
            set { _middleMouse = value; }
        }

        /// <summary>
        /// Defaults: left navigates (scrolls), right window-levels, middle moves (pans).
        /// </summary>
        public MouseConfiguration()
        {
            _leftMouse = MouseButtonFunction.Navigate;
            _rightMouse = MouseButtonFunction.WindowLevel;
            _middleMouse = MouseButtonFunction.Move;
        }

        #region Override flavors of equals and == operator

        //===========================

        public override bool Equals(object obj)
        {
            // This overload receives any object, so a type other than MouseConfiguration compares
            // unequal.
            if (obj == null) { return false; }

            MouseConfiguration castedObj = obj as MouseConfiguration;
            if ((object)castedObj == null) { return false; }

            return MouseConfiguration.AreEqual(this, castedObj);
        }

        //===========================

        public bool Equals(MouseConfiguration mc)
        {
            // The cast to object avoids calling the overloaded == operator on a null check.
            if ((object)mc == null) { return false; }
            return MouseConfiguration.AreEqual(this, mc);
        }

        //===========================

        public static bool operator ==(MouseConfiguration mcA, MouseConfiguration mcB)
        {
            // Same reference so they must be equal
            if (Object.ReferenceEquals(mcA, mcB)) { return true; }

            // If either are null, then they are unequal
            if ((object)mcA == null || (object)mcB == null) { return false; }

            // Both are non-null here, so AreEqual only compares the buttons.
            return AreEqual(mcA, mcB);
        }

        //===========================

        public static bool operator !=(MouseConfiguration mcA, MouseConfiguration mcB)
        {
            // both are null
            if ((object)mcA == null && (object)mcB == null) { return false; }

            // one is null while the other isnt
            if ((object)mcA == null || (object)mcB == null) { return true; }

            // Written out so that two nulls are equal and a single null is unequal, matching ==.
            return !AreEqual(mcA, mcB);
        }

        //===========================

        private static bool AreEqual(MouseConfiguration a, MouseConfiguration b)
        {
            //null checks
            if ((a == null) || (b == null)) { return false; }

            // Compare properties
            if ((a._leftMouse == b._leftMouse) &&
                (a._middleMouse == b._middleMouse) &&
                (a._rightMouse == b._rightMouse))
            {
                return true;
            }

            return false;

        }


        #endregion
    }
}
