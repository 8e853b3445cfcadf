public class SaveState
{
    public int coins = 0;
    public int highScore = 0;
    public int score = 0;
    public int actualCoins = 0;

    public int activeBall = 0;
    public int activeBody = 0;
    public int activeHead = 0;
    public int activeShoe = 0;
    public int activeShort = 0;

    // One bit a ball: ball 0 is owned from the start
    public int ballOwned = 1;
}
