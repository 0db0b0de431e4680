/*
 * Entry point: creates MainGame, runs it, and disposes it once Run returns.
 */
namespace MainNamespace
{
    static class Program
    {
        static void Main(string[] args)
        {            
            using (MainGame temporal = new MainGame())
            {
                temporal.Run();
            }
        }
    }
}
