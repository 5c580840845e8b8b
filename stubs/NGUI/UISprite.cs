// A plain stand-in for NGUI's UISprite: it holds the name of the sprite it shows.
public class UISprite : UIWidget
{
    public string spriteName = "";
}
