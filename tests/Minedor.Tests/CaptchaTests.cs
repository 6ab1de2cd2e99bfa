/*
 * Checks that RandomImg.aspx sends a GIF and that the code it stores for the session is four
 * digits.
 */
using Xunit;

namespace Minedor.Tests;

[Collection("site")]
public class CaptchaTests(SiteFixture site)
{
    [Fact]
    public void RandomImg_answers_a_gif_and_keeps_its_code_in_the_session()
    {
        var b = site.NewBrowser();
        var gif = b.GetBytes("RandomImg.aspx");
        Assert.Equal("image/gif", b.ContentType.ToLower());
        Assert.Equal("GIF8", System.Text.Encoding.ASCII.GetString(gif, 0, 4));
        Assert.Matches("^[0-9]{4}$", b.Captcha());
    }
}
