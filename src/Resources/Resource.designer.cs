namespace LanleDex.Lx.Droid
{
    public class Resource
    {
        public class Id
        {
            public const int imageBack = 1, imageRefresh = 2, imageSettings = 3, imageShare = 4, progressBar = 5, webview = 6;
        }

        public class Layout
        {
            public const int activity_main = 1;
        }
    }
}
