using System.Globalization;

namespace OBVATO.Rgi.Glass {
    /// <summary>
    /// Value type holding the four border sizes for the glass frame; -1 on every side is the marker
    /// for glass over the whole window.
    /// </summary>
    internal struct DwmMargins {
        /// <summary>
        /// Gets a <see cref="DwmMargins"/> object with all sides equal to -1 (entire window).
        /// </summary>
        public static DwmMargins EntireWindow {
            // All four sides are set to -1, the value the rest of this type tests for in
            // IsEntireWindow.
            get { return new DwmMargins(-1); }
        }

        /// <summary>
        /// Gets a <see cref="DwmMargins"/> object with all sides equal to 0 (none).
        /// </summary>
        public static DwmMargins None {
            // The default constructor leaves every side at 0, so no border is extended.
            get { return new DwmMargins(); }
        }

        private int m_iLeftWidth;
        /// <summary>
        /// Width of left border that retains its size.
        /// </summary>
        public int LeftWidth {
            get { return m_iLeftWidth; }
            set { m_iLeftWidth = value; }
        }

        private int m_iRightWidth;
        /// <summary>
        /// Width of right border that retains its size.
        /// </summary>
        public int RightWidth {
            get { return m_iRightWidth; }
            set { m_iRightWidth = value; }
        }

        private int m_iTopHeight;
        /// <summary>
        /// Height of top border that retains its size.
        /// </summary>
        public int TopHeight {
            get { return m_iTopHeight; }
            set { m_iTopHeight = value; }
        }

        private int m_iBottomHeight;
        /// <summary>
        /// Height of bottom border that retains its size.
        /// </summary>
        public int BottomHeight {
            get { return m_iBottomHeight; }
            set { m_iBottomHeight = value; }
        }

        /// <summary>
        /// Gets all side values equal to -1 (entire window).
        /// </summary>
        public bool IsEntireWindow {
            // True only when all four sides equal -1; a struct with three sides at -1 and one at 0
            // is false.
            get { return this.Equals(EntireWindow); }
            // True writes -1 to every side; false writes 0, which clears the glass.
            set {
                DwmMargins sides = value ? EntireWindow : None;
                LeftWidth = sides.LeftWidth;
                TopHeight = sides.TopHeight;
                RightWidth = sides.RightWidth;
                BottomHeight = sides.BottomHeight;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DwmMargins"/> structure with the specified size for all sides.
        /// </summary>
        /// <param name="global">Size of all sides.</param>
        public DwmMargins(int global) {
            // Chained assignment gives every side the same value; for example DwmMargins(5) yields
            // Left = Top = Right = Bottom = 5.
            this.m_iLeftWidth = this.m_iRightWidth = this.m_iTopHeight = this.m_iBottomHeight = global;
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="DwmMargins"/> structure with the specified widths and heights.
        /// </summary>
        /// <param name="leftWidth">Width of left border.</param>
        /// <param name="rightWidth">Width of right border.</param>
        /// <param name="topHeight">Height of top border.</param>
        /// <param name="bottomHeight">Height of bottom border.</param>
        public DwmMargins(int leftWidth, int rightWidth, int topHeight, int bottomHeight) {
            this.m_iLeftWidth = leftWidth;
            this.m_iRightWidth = rightWidth;
            this.m_iTopHeight = topHeight;
            this.m_iBottomHeight = bottomHeight;
        }

        /// <summary>
        /// Determines whether a <see cref="DwmMargins"/> structure equals another specified object.
        /// </summary>
        /// <param name="obj">The <see cref="DwmMargins"/> object to compare to this instance.</param>
        /// <returns>true if <i>obj</i> is a <see cref="DwmMargins"/> structure and its member values equal the values for this instance; false otherwise.</returns>
        public override bool Equals(object obj) {
            // Only an exact DwmMargins matches; a boxed value of any other type, or null, is never
            // equal.
            if (obj == null || obj.GetType() != typeof(DwmMargins))
                return false;

            DwmMargins marg = (DwmMargins)obj;
            return ((marg.m_iTopHeight == this.m_iTopHeight) &&
                    (marg.m_iLeftWidth == this.m_iLeftWidth) &&
                    (marg.m_iBottomHeight == this.m_iBottomHeight) &&
                    (marg.m_iRightWidth == this.m_iRightWidth));
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>Hashcode for this instance.</returns>
        public override int GetHashCode() {
            // This falls back to the default value-type hash, so it is not built from the four
            // sides that Equals compares.
            return base.GetHashCode();
        }

        /// <summary>
        /// Indicates whether the values of two <see cref="DwmMargins"/> structures are equal.
        /// </summary>
        /// <param name="objOne">A <see cref="DwmMargins"/> structure to compare for equality.</param>
        /// <param name="objTwo">A <see cref="DwmMargins"/> structure to compare for equality.</param>
        /// <returns>true if the values of <i>objOne</i> is the same as the values <i>objTwo</i>; otherwise false.</returns>
        public static bool operator ==(DwmMargins objOne, DwmMargins objTwo) {
            // Both operands are passed by value and then boxed for Equals, so a null check is
            // never needed here.
            return objOne.Equals(objTwo);
        }

        /// <summary>
        /// Indicates whether the values of two <see cref="DwmMargins"/> structures are not equal.
        /// </summary>
        /// <param name="objOne">A <see cref="DwmMargins"/> structure to compare for inequality.</param>
        /// <param name="objTwo">A <see cref="DwmMargins"/> structure to compare for inequality.</param>
        /// <returns>true if the values of <i>objOne</i> is not the same as the values <i>objTwo</i>; otherwise false.</returns>
        public static bool operator !=(DwmMargins objOne, DwmMargins objTwo) {
            return !objOne.Equals(objTwo);
        }

        /// <summary>
        /// Returns a readable string representation of this instance.
        /// </summary>
        /// <returns>Returns a readable string representation of this instance.</returns>
        public override string ToString() {
            // Invariant culture keeps the numbers formatted the same way on every locale; the
            // doubled braces print literal braces.
            return string.Format(CultureInfo.InvariantCulture, "{{Left = {0}, Top = {1}, Right = {2}, Bottom = {3}}}", this.m_iLeftWidth, this.m_iTopHeight, this.m_iRightWidth, this.m_iBottomHeight);
        }
    }
}
