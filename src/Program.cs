namespace Aces_Wild_Proto
{
#if WINDOWS || XBOX
    static class Program
    {
        static void Main(string[] args)
        {
            // "editor" starts the animation editor (gameMode -1) instead of the title.
            if (args.Length > 0 && args[0] == "editor")
            { Game1.gameMode = -1; }
            using (Game1 game = new Game1())
            {
                game.Run();
            }
        }
    }
#endif
}
