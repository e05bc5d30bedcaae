/*
 * Draws a raw 4-bytes-per-pixel image as this control's texture. SetCaptcha stores a private copy
 * of the buffer and marks the texture stale. CreateTexture reuses or reallocates the texture and
 * writes the buffer into it. DisposeTexture frees the texture, while Dispose drops the buffer.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Client.Controls;
using Client.Envir;
using Shared.Rendering;

namespace Client.Scenes.Views
{
    internal sealed class AntiBotCaptchaControl : DXControl
    {
        private RenderTexture CaptchaTexture;
        private byte[] Pixels;
        private int PixelWidth;
        private int PixelHeight;

        public AntiBotCaptchaControl()
        {
            DrawTexture = true;
        }

        public void SetCaptcha(byte[] pixels, int width, int height)
        {
            // The buffer must hold exactly 4 bytes per pixel; for 100x40 that is 16000 bytes. Any
            // other input clears the stored image, so CreateTexture returns without drawing.
            if (pixels == null || width <= 0 || height <= 0 || pixels.Length != width * height * 4)
            {
                Pixels = null;
                PixelWidth = 0;
                PixelHeight = 0;
                TextureValid = false;
                InvalidateParentChildCache();
                return;
            }

            // The buffer is cloned so that later changes by the caller do not alter the stored
            // image.
            Pixels = (byte[])pixels.Clone();
            PixelWidth = width;
            PixelHeight = height;
            TextureValid = false;
            InvalidateParentChildCache();
        }

        protected override void CreateTexture()
        {
            if (Pixels == null || PixelWidth <= 0 || PixelHeight <= 0) return;

            Size newSize = new Size(PixelWidth, PixelHeight);
            // A new texture is made only when none exists or the size changed; otherwise the
            // existing one is overwritten in place.
            if (!CaptchaTexture.IsValid || TextureSize != newSize)
            {
                DisposeTexture();

                TextureSize = newSize;
                CaptchaTexture = RenderingPipelineManager.CreateTexture(TextureSize, RenderTextureFormat.Argb8888);
                ControlTexture = CaptchaTexture;
                RenderingPipelineManager.RegisterControlCache(this);
            }

            using (TextureLock textureLock = RenderingPipelineManager.LockTexture(CaptchaTexture, TextureLockMode.Write))
            {
                int rowBytes = PixelWidth * 4;
                for (int y = 0; y < PixelHeight; y++)
                {
                    // Rows are copied one at a time because the texture's Pitch can exceed
                    // width*4. At width 100, each 400-byte source row goes to offset y*Pitch.
                    IntPtr destination = IntPtr.Add(textureLock.DataPointer, y * textureLock.Pitch);
                    Marshal.Copy(Pixels, y * rowBytes, destination, rowBytes);
                }
            }

            TextureValid = true;
            ExpireTime = CEnvir.Now + Config.CacheDuration;
        }

        public override void DisposeTexture()
        {
            if (CaptchaTexture.IsValid)
            {
                RenderingPipelineManager.ReleaseTexture(CaptchaTexture);
                // Resetting to default makes IsValid false, so the next CreateTexture allocates a
                // fresh texture.
                CaptchaTexture = default;
            }

            base.DisposeTexture();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Pixels = null;
                PixelWidth = 0;
                PixelHeight = 0;
            }

            base.Dispose(disposing);
        }
    }
}
