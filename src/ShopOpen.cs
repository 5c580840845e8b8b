using UnityEngine;

/// <summary>
/// A shop tab (named cash, diamond or power), or a button that opens the shop on one: a toggle in
/// the shop's tab group whose page is that tab's page.
/// </summary>
public class ShopOpen : NGUIToggle {

    /// <summary>
    /// Sets the closed shop to this page; the caller then shows the shop through toggleNotify.
    /// </summary>
    public void open()
    {
        choose();
    }

    public void choose()
    {
        group.Choose(this);
    }
}
