namespace SE.Controls.HexBox
{
    /// <summary>
    /// Represents a piece of <see cref="DataMap" />.
    /// </summary>
    abstract class DataBlock
    {
        #region Member variables

        /// <summary>
        /// The <see cref="DataMap" /> instance the <see cref="DataBlock" /> belongs to.
        /// </summary>
        internal DataMap _map;

        /// <summary>
        /// The next <see cref="DataBlock" /> belonging to the relative <see cref="DataMap" /> instance.
        /// </summary>
        internal DataBlock _nextBlock;

        /// <summary>
        /// The previous <see cref="DataBlock" /> belonging to the relative <see cref="DataMap" /> instance.
        /// </summary>
        internal DataBlock _previousBlock;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the <see cref="DataMap" /> the <see cref="DataBlock" /> is part of.
        /// </summary>
        public DataMap Map
        {
            get { return this._map; }
        }

        /// <summary>
        /// Gets the next <see cref="DataBlock" /> containing additional data.
        /// </summary>
        public DataBlock NextBlock
        {
            get { return this._nextBlock; }
        }

        /// <summary>
        /// Gets the previous <see cref="DataBlock" /> containing additional data.
        /// </summary>
        public DataBlock PreviousBlock
        {
            get { return this._previousBlock; }
        }

        /// <summary>
        /// Gets the length associated with the <see cref="DataBlock" />.
        /// </summary>
        public abstract long Length
        {
            get;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates the <see cref="DataBlock" />.
        /// </summary>
        protected DataBlock()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Removes the given amount of bytes from the specified position.
        /// </summary>
        /// <param name="position">The position to remove the bytes at.</param>
        /// <param name="count">The number of bytes to remove.</param>
        public abstract void RemoveBytes(long position, long count);

        #endregion
    }
}
