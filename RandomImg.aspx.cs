/*
 * Generates a four-digit numeric code and stores it in the session under "ValidNum". It then
 * returns the code as a GIF image, drawn over silver lines and speckled with random pixels.
 * Page_Load chooses the code and saves it before CreateCheckCodeImage draws it, so the session
 * always holds the value the image shows.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using Minedor.ClassLibrary.RData;

/// <summary>
//随机图片验证码
/// </summary>
public partial class RandomImg : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        string checkCode = RString.GetRandomString("1234567890", 4);

        // Each request replaces any earlier code in this session, so only the most recently served
        // image matches.
        Session["ValidNum"] = checkCode;

        CreateCheckCodeImage(checkCode);
    }




    /// <summary>
    /// 根据验证码文本生成验证码图片
    /// </summary>
    /// <param name="checkCode">验证码</param>
    private void CreateCheckCodeImage(string checkCode)
    {

        // A null or blank code returns before anything is written, so the response carries no
        // image.
        if (checkCode == null || checkCode.Trim() == String.Empty)

            return;

        // Width allows 12.5 pixels per character, rounded up: four characters give 50 by 22
        // pixels.
        Bitmap image = new Bitmap((int)Math.Ceiling((checkCode.Length * 12.5)), 22);

        Graphics g = Graphics.FromImage(image);

        try
        {

            //生成随机生成器

            Random random = new Random();

            //清空图片背景色

            g.Clear(Color.White);

            //画图片的干扰线

            for (int i = 0; i < 5; i++)
            {
                int x1 = random.Next(image.Width);
                int x2 = random.Next(image.Width);
                int y1 = random.Next(image.Height);
                int y2 = random.Next(image.Height);

                g.DrawLine(new Pen(Color.Silver), x1, y1, x2, y2);
            }

            Font font = new System.Drawing.Font("Arial", 12, (FontStyle.Bold | FontStyle.Italic));

            System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, image.Width, image.Height), Color.Blue, Color.DarkRed, 1.2f, true);

            g.DrawString(checkCode, font, brush, 2, 2);

            //画图片的前景干扰点

            for (int i = 0; i < 30; i++)
            {
                int x = random.Next(image.Width);
                int y = random.Next(image.Height);

                // Random.Next() never sets the top bit, so each speck's alpha falls between 0 and
                // 127.
                image.SetPixel(x, y, Color.FromArgb(random.Next()));
            }

            //保存图片数据

            MemoryStream stream = new MemoryStream();
            image.Save(stream, ImageFormat.Gif);
            //输出图片流

            Response.ClearContent();
            Response.ContentType = "image/Gif";
            Response.BinaryWrite(stream.ToArray());
        }

        finally
        {
            // Runs even if drawing or writing throws, so the graphics context and bitmap are
            // always released.
            g.Dispose();
            image.Dispose();
        }
    }
}
