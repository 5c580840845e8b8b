// A plain stand-in for FingerGestures: the host puts fingers down, moves them and lifts them
// (Down, Move, Up); each updates that finger and sends OnFingerDown, OnFingerMove or OnFingerUp
// with the finger and its position to every active GameObject. Input.touchCount counts the fingers
// that are down.
using UnityEngine;

public class FingerGestures
{
    public class Finger
    {
        public int Index;
        public bool IsDown;
        public Vector2 Position;
        public Vector2 StartPosition;
    }

    private static Finger[] fingers = makeFingers(10);

    private static Finger[] makeFingers(int count)
    {
        Finger[] f = new Finger[count];
        for (int i = 0; i < count; i++)
        {
            f[i] = new Finger();
            f[i].Index = i;
        }
        return f;
    }

    /// <summary>
    /// The finger of that index, or null for an index no finger has.
    /// </summary>
    public static Finger GetFinger(int index)
    {
        if (index < 0 || index >= fingers.Length) return null;
        return fingers[index];
    }

    public static void Down(int index, Vector2 pos)
    {
        Finger f = fingers[index];
        if (!f.IsDown) Input.touchCount++;
        f.IsDown = true;
        f.StartPosition = pos;
        send("OnFingerDown", new FingerDownEvent(), f, pos);
    }

    public static void Move(int index, Vector2 pos)
    {
        send("OnFingerMove", new FingerMotionEvent(), fingers[index], pos);
    }

    public static void Up(int index, Vector2 pos)
    {
        Finger f = fingers[index];
        if (f.IsDown) Input.touchCount--;
        f.IsDown = false;
        send("OnFingerUp", new FingerUpEvent(), f, pos);
    }

    private static void send(string message, FingerEvent e, Finger f, Vector2 pos)
    {
        f.Position = pos;
        e.Finger = f;
        e.Position = pos;
        foreach (GameObject go in Engine.Objects)
        {
            if (go && go.activeInHierarchy) go.SendMessage(message, e, SendMessageOptions.DontRequireReceiver);
        }
    }
}

public class FingerEvent
{
    public FingerGestures.Finger Finger;
    public Vector2 Position;
}

public class FingerDownEvent : FingerEvent
{
}

public class FingerUpEvent : FingerEvent
{
}

public class FingerMotionEvent : FingerEvent
{
}
