// Stand-in for XNA 4.0 (Microsoft.Xna.Framework.Input): the keys held down in a game window, and
// no game pad.
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Xna.Framework.Input
{
    /// <summary>The values are WinForms' own, so a window's key codes cast to these.</summary>
    public enum Keys
    {
        Enter = 13, Escape = 27, Left = 37, Up = 38, Right = 39, Down = 40,
        A = 65, Q = 81, S = 83, U = 85, W = 87
    }

    public enum ButtonState { Released, Pressed }

    public struct KeyboardState
    {
        readonly Keys[] down;

        internal KeyboardState(IEnumerable<Keys> keys) { down = keys.OrderBy(k => k).ToArray(); }

        Keys[] Down { get { return down ?? new Keys[0]; } }

        public bool IsKeyDown(Keys key) { return Down.Contains(key); }

        public static bool operator ==(KeyboardState a, KeyboardState b) { return a.Down.SequenceEqual(b.Down); }
        public static bool operator !=(KeyboardState a, KeyboardState b) { return !(a == b); }
        public override bool Equals(object o) { return o is KeyboardState && this == (KeyboardState)o; }
        public override int GetHashCode() { return Down.Length; }
    }

    public static class Keyboard
    {
        static readonly HashSet<Keys> down = new HashSet<Keys>();

        public static KeyboardState GetState() { return new KeyboardState(down); }

        /// <summary>Called by the game window's KeyDown and KeyUp.</summary>
        public static void SetKey(Keys key, bool isDown)
        {
            if (isDown) down.Add(key); else down.Remove(key);
        }
    }

    public struct GamePadButtons
    {
        public ButtonState Back { get { return ButtonState.Released; } }
    }

    public struct GamePadState
    {
        public GamePadButtons Buttons { get { return new GamePadButtons(); } }
    }

    /// <summary>No pad is ever connected.</summary>
    public static class GamePad
    {
        public static GamePadState GetState(PlayerIndex playerIndex) { return new GamePadState(); }
    }
}
