/*
 * Progress data with a current step and a total count, both plain integers.
 */
namespace GalvaTix.PlugInFramework.Core
{
    public class InitializeProgressChangeEventArgs
    {
        private int _currentProgress;
        public int CurrentProgress
        {
            get { return _currentProgress; }
            set { _currentProgress = value; }
        }

        private int _totalCount;
        public int TotalCount
        {
            get { return _totalCount; }
            set { _totalCount = value; }
        }
    }
}
