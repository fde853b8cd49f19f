/*
 * Checks the web view and the die through game.log, which records calls such as
 * WebViewObject.LoadURL, together with the captured output. HTTP pages and bundled files are both
 * expected to load twice. Die rolls must settle on the face angles that match each rolled count.
 */
using System.IO;
using System.Linq;
using Xunit;
using UnityEngine;

namespace Tests
{
    public class ViewTests : SceneTest
    {
        [Fact]
        public void AnHttpPageLoadsWithItsMarginsAndAgainAfter30Seconds()
        {
            game.WebView("http://localhost:8080/a page");
            // The space in the URL must arrive percent-encoded, and both the load and the loaded
            // callback must happen exactly twice.
            Assert.Contains("WebViewObject.SetMargins 0 100 0 150", game.log);
            Assert.Equal(2, game.log.Count(l => l == "WebViewObject.LoadURL http://localhost:8080/a%20page"));
            Assert.Equal(2, game.log.Count(l => l == "CallOnLoaded[http://localhost:8080/a%20page]"));
        }

        [Fact]
        public void ABundledPageIsCopiedAndLoadedAsAFile()
        {
            foreach (string ext in new[] { ".html", ".js", ".jpg" })
                File.WriteAllText(Path.Combine(Application.streamingAssetsPath, "page" + ext), "content" + ext);
            game.WebView("page.html");
            foreach (string ext in new[] { ".html", ".js", ".jpg" })
                Assert.Equal("content" + ext, File.ReadAllText(Path.Combine(data, "page" + ext)));
            Assert.Equal(2, game.log.Count(l => l == "WebViewObject.LoadURL file://" + Path.Combine(data, "page.html")));
        }

        [Fact]
        public void TheDieSettlesOnItsCountsFaceAndRollsAgainOnTheNextTap()
        {
            // Index count - 1 gives the expected angles; for example, a count of 3 must end with
            // "(0.0, 270.0, 0.0)".
            string[] faces = { "(0.0, 0.0, 0.0)", "(90.0, 90.0, 0.0)", "(0.0, 270.0, 0.0)", "(180.0, 0.0, 0.0)", "(90.0, 0.0, 0.0)", "(270.0, 0.0, 0.0)" };
            game.Die(3);
            string[] rolls = output.ToString().Split('\n').Where(l => l.StartsWith("die: count ")).ToArray();
            Assert.Equal(3, rolls.Length);
            foreach (string roll in rolls)
            {
                // The third word is the count, with its trailing comma removed.
                int count = int.Parse(roll.Split(' ')[2].TrimEnd(','));
                Assert.EndsWith("angles " + faces[count - 1], roll);
            }
            // Exactly one face entry is logged for each of the three rolls.
            Assert.Equal(3, game.log.Count(l => faces.Contains(l)));
        }
    }
}
