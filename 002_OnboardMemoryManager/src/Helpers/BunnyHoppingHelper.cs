namespace OnboardMemoryManager.Helpers
{
    public static class BunnyHoppingHelper
    {
        /// <summary>
        /// The device keeps the bunny-hopping timeout in hundreds of milliseconds: 1449 gives
        /// 1400, 1450 gives 1500.
        /// </summary>
        public static int RoundToNearestHundred(uint value)
        {
            return (int)((value + 50) / 100 * 100);
        }
    }
}
