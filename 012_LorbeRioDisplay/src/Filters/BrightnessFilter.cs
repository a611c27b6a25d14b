/*
 * Keeps a brightness lookup table in which entry i maps to i + Level, clamped to 0–255, and
 * rebuilds it whenever Level changes.
 */
namespace LorbeRio.Display.Filters
{
    public class BrightnessFilter : Filter
    {
        /// <summary>
        /// Starts at -1 so that the constructor's Level = 0 differs from it and fills the table.
        /// </summary>
        private int _level = -1;

        public const int LevelMax = 255;
        public const int LevelMin = -255;

        public BrightnessFilter(int size) : base(size)
        {
            Level = 0;
        }

        #region public properties
        public int Level
        {
            get { return _level; }
            set
            {
                if (_level == value)
                    return;
                _level = value;
                // Level is clamped to LevelMin..LevelMax. With Level 40, entry 230 gives 270,
                // which is stored as 255.
                if (value > LevelMax)
                {
                    _level = LevelMax;
                }
                if (value < LevelMin)
                {
                    _level = LevelMin;
                }
                for (var i = 0; i < values.Length; i++)
                {
                    var temp = i + _level;
                    if (temp < 0)
                        temp = 0;
                    if (temp > 255)
                        temp = 255;
                    values[i] = (byte)(temp);
                }
            }
        }
        #endregion
    }
}
