// 替身：Silverlight for Windows Phone Toolkit 的手势服务，只有应用用到的类型和成员
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace Microsoft.Phone.Controls
{
    public static class GestureService
    {
        private static readonly ConditionalWeakTable<object, GestureListener> listeners = new ConditionalWeakTable<object, GestureListener>();

        public static void SetGestureListener(FrameworkElement obj, GestureListener value)
        {
            listeners.AddOrUpdate(obj, value);
        }

        internal static GestureListener GetGestureListener(object obj)
        {
            return listeners.TryGetValue(obj, out var listener) ? listener : null;
        }
    }

    public class GestureListener
    {
        public event EventHandler<FlickGestureEventArgs> Flick;

        internal void OnFlick(FlickGestureEventArgs e)
        {
            this.Flick?.Invoke(this, e);
        }
    }

    /// <summary>
    /// Carries only Direction and Angle; the toolkit's class also gives horizontal and vertical
    /// velocity.
    /// </summary>
    public class FlickGestureEventArgs : EventArgs
    {
        internal FlickGestureEventArgs(Orientation direction, double angle)
        {
            this.Direction = direction;
            this.Angle = angle;
        }

        public Orientation Direction { get; }

        public double Angle { get; }
    }
}
