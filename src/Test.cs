/*
 * A ButtonListenner subclass whose click handler ignores every button.
 */
using UnityEngine;
using Jalrinor.Tool;

public class Test : ButtonListenner
{
    public override void ButtonClick(GameObject button)
    {
    }
}
