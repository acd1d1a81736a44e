// Stand-in for iTween: the game starts no iTween animations, so Stop() has nothing to stop.
public class iTween
{
    public static void Stop()
    {
    }
}
