namespace ProxyManager.Bll
{
    internal static class KeyDataValues26
    {
        private static int pos1
        {
            get
            {
                return 20;
            }
        }

        private static int pos2
        {
            get
            {
                return 67;
            }
        }

        private static int pos3
        {
            get 
            {
                return pos2 * pos1;
            }
        }

        public static string token1
        {
            get 
            {
                return @"RSA_KEY_PART_1_PLACEHOLDER";
            }
        }

        public static string token2
        {
            get
            {
                return @"RSA_KEY_PART_2_PLACEHOLDER";
            }
        }

        public static string token3
        {
            get
            {
                return @"RSA_KEY_PART_3_PLACEHOLDER";
            }
        }

        public static string token4
        {
            get
            {
                return @"RSA_KEY_PART_4_PLACEHOLDER";
            }
        }
    }
}
