namespace Rotator
{
    // progress reporting for long operations
    public interface RotatorProgress
    {
        /// <summary>
        /// Start, step and stop bracket one long operation, and abortRequested lets it end early.
        /// </summary>
        void showProgressStart(int total);
        void showProgressStop();
        void showProgress(int value);
        bool abortRequested();
    }
}
