// Stand-in for the live player/publisher native SDK: see NTSmartPlayerSDK.cs.
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace ralsaTor.LinkAssistant
{
    /// <summary>
    /// Hands the test picture, a flat colour, ten times a second to a callback on a thread of its
    /// own, until stopped. The callback gets a block of 256 bytes for the frame description, which
    /// lives as long as the thread.
    /// </summary>
    internal class FrameSource
    {
        public const int Width = 640;
        public const int Height = 360;
        public const int Stride = Width * 4;

        /// <summary>
        /// The picture's pixels, 32 bits each; they live as long as the process
        /// </summary>
        public static readonly IntPtr Picture = MakePicture();

        private volatile bool _running = true;

        public FrameSource(Action<IntPtr, long> onFrame)
        {
            Thread thread = new Thread(() =>
            {
                IntPtr frame = Marshal.AllocHGlobal(256);
                long timestamp = 0;
                while (_running)
                {
                    onFrame(frame, timestamp);
                    timestamp += 100;
                    Thread.Sleep(100);
                }
                Marshal.FreeHGlobal(frame);
            });
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Ends the thread after the frame it is handing on; does not wait for it
        /// </summary>
        public void Stop()
        {
            _running = false;
        }

        private static IntPtr MakePicture()
        {
            int[] pixels = new int[Width * Height];
            for (int i = 0; i < pixels.Length; i++)
            {
                pixels[i] = 0x336699;
            }
            IntPtr picture = Marshal.AllocHGlobal(Stride * Height);
            Marshal.Copy(pixels, 0, picture, pixels.Length);
            return picture;
        }
    }
}
