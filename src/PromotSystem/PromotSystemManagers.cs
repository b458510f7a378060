namespace PromotSystem
{
    /// <summary>
    /// Cross-promotion switch: enablePromot is on while there is a promotion to show.
    /// </summary>
    public class PromotSystemManagers
    {
        static PromotSystemManagers instance;
        public bool enablePromot;

        public static PromotSystemManagers Instance()
        {
            if (instance == null)
            {
                instance = new PromotSystemManagers();
            }
            return instance;
        }
    }
}
