using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace WellaRen.Common.Test
{
    /// <summary>
    /// 图片验证码：生成随机字符并把它画成图片（干扰线与噪点）
    /// </summary>
    public class VerificationCode
    {
        private const string Chars = "23456789ABCDEFGHJKLMNPQRSTUVWXYZabcdefghjkmnpqrstuvwxyz";
        private static readonly Random Rnd = new Random();

        /// <summary>
        /// 字符个数
        /// </summary>
        public int CountCode { get; set; } = 4;

        /// <summary>
        /// 图片宽度
        /// </summary>
        public int ImageWidth { get; set; } = 100;

        /// <summary>
        /// 图片高度
        /// </summary>
        public int ImageHeight { get; set; } = 30;

        /// <summary>
        /// 字号
        /// </summary>
        public int FontSize { get; set; } = 16;

        /// <summary>
        /// 生成的验证码文字
        /// </summary>
        public string Code { get; private set; }

        /// <summary>
        /// 画有验证码的图片
        /// </summary>
        public Bitmap CurrentBitmap { get; private set; }

        /// <summary>
        /// 生成新的验证码及其图片
        /// </summary>
        public void GetCaptcha()
        {
            lock (Rnd)
            {
                Code = RandomHelper.GetRandomCode(Chars, CountCode);
                Bitmap bitmap = new Bitmap(ImageWidth, ImageHeight);
                using (Graphics g = Graphics.FromImage(bitmap))
                using (Font font = new Font(FontFamily.GenericSansSerif, FontSize, FontStyle.Bold, GraphicsUnit.Pixel))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.Clear(Color.White);
                    for (int i = 0; i < 6; i++)
                    {
                        using (Pen pen = new Pen(RandomColor(160), 1))
                        {
                            g.DrawLine(pen, Rnd.Next(ImageWidth), Rnd.Next(ImageHeight), Rnd.Next(ImageWidth), Rnd.Next(ImageHeight));
                        }
                    }
                    float step = (float)ImageWidth / (Code.Length + 1);
                    for (int i = 0; i < Code.Length; i++)
                    {
                        using (Brush brush = new SolidBrush(RandomColor(0)))
                        {
                            float y = Math.Max(0, (ImageHeight - FontSize) / 2f + Rnd.Next(-3, 4));
                            g.DrawString(Code[i].ToString(), font, brush, step / 2 + i * step, y);
                        }
                    }
                    for (int i = 0; i < ImageWidth * ImageHeight / 30; i++)
                    {
                        bitmap.SetPixel(Rnd.Next(ImageWidth), Rnd.Next(ImageHeight), RandomColor(100));
                    }
                }
                CurrentBitmap = bitmap;
            }
        }

        private static Color RandomColor(int min)
        {
            return Color.FromArgb(Rnd.Next(min, 160), Rnd.Next(min, 160), Rnd.Next(min, 160));
        }
    }
}
