// Stand-in for the tweening library's LTRect, which LevelScene only declares.
public class LTRect
{
}
