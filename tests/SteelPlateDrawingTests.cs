using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace ClassLibrary1 {
    public class SteelPlateDrawingTests {
        /// <summary>
        /// The example's joint, with the web-side plate sizes and the label switch as given.
        /// </summary>
        private static string Draw(double t2, double b2, int pro) {
            return new SteelPlateDrawing().DrawConnection(1.2, 20, 50, t2, b2, 25, 40, 37, 0.8, 1.5, 20, 30, 28, 0.9, 2, 2.2, 2, 0, 4, 7, 0, 0, 6, 4, pro, 3, 2, "H400*200*8*15");
        }

        /// <summary>
        /// Reads the text as (group code, value) line pairs, starting a new entity at each code 0.
        /// </summary>
        private static List<Dictionary<string, string>> Entities(string dxf) {
            string[] lines = dxf.Split('\n');
            List<Dictionary<string, string>> list = new List<Dictionary<string, string>>();
            for (int k = 0; k + 1 < lines.Length; k += 2) {
                if (lines[k] == "0") {
                    list.Add(new Dictionary<string, string>());
                }
                list[list.Count - 1][lines[k]] = lines[k + 1];
            }
            return list;
        }

        private static List<string> Texts(string dxf) {
            return Entities(dxf).Where(e => e["0"] == "TEXT").Select(e => e["1"]).ToList();
        }

        /// <summary>
        /// The y of a rectangle's edge, by the LINE handle that rectangle() gives it.
        /// </summary>
        private static double LineY(string dxf, int handle) {
            return System.Convert.ToDouble(Entities(dxf).Single(e => e["0"] == "LINE" && e["5"] == System.Convert.ToString(handle))["20"]);
        }

        [Fact]
        public void DrawConnection_GivesOneEntitiesSectionWithLabelsAndBothHoleGrids() {
            string dxf = Draw(1.0, 8, 0);

            Assert.StartsWith("0\nSECTION\n2\nENTITIES\n0\n", dxf);
            Assert.EndsWith("ENDSEC\n0\nEOF", dxf);
            List<string> texts = Texts(dxf);
            Assert.Contains("2PL 500*200*12", texts);
            Assert.Contains("16BOLTS D20", texts);
            Assert.Contains("PL 300*280*9", texts);
            Assert.Contains("12BOLTS D22", texts);
            // Bolt holes have radius D2/2; 3 rows by 2 columns on each half of the web plate.
            List<double> holeX = Entities(dxf).Where(e => e["0"] == "CIRCLE" && e["40"] == System.Convert.ToString(1.1)).Select(e => System.Convert.ToDouble(e["10"])).ToList();
            Assert.Equal(6, holeX.Count(x => x < 0));
            Assert.Equal(6, holeX.Count(x => x > 0));
        }

        [Fact]
        public void DrawConnection_WritesDecimalPointsUnderACommaCultureAndKeepsThatCulture() {
            System.Globalization.CultureInfo comma = (System.Globalization.CultureInfo)System.Globalization.CultureInfo.InvariantCulture.Clone();
            comma.NumberFormat.NumberDecimalSeparator = ",";
            System.Globalization.CultureInfo before = System.Globalization.CultureInfo.CurrentCulture;
            System.Globalization.CultureInfo.CurrentCulture = comma;
            try {
                Assert.DoesNotContain(",", Draw(1.0, 8, 0));
                Assert.Same(comma, System.Globalization.CultureInfo.CurrentCulture);
            } finally {
                System.Globalization.CultureInfo.CurrentCulture = before;
            }
        }

        [Fact]
        public void WebSidePlates_AreDrawnAndLabelledOnlyWhenB2IsPositive() {
            // Rectangle numbers 6 to 9 are the four web-side plates: LINE handles 21 to 36.
            System.Func<Dictionary<string, string>, bool> plateLine = e => e["0"] == "LINE" && System.Convert.ToInt32(e["5"]) >= 21 && System.Convert.ToInt32(e["5"]) <= 36;
            string with = Draw(1.0, 8, 0);
            Assert.Contains("8PL 250*80*10", Texts(with));
            Assert.Equal(16, Entities(with).Count(plateLine));

            string without = Draw(1.0, 0, 0);
            Assert.DoesNotContain(Texts(without), t => t.StartsWith("8PL"));
            Assert.DoesNotContain(Entities(without), e => plateLine(e));
        }

        [Fact]
        public void SectionLabel_IsGridPlateWhenProIsOneElseTheProfileText() {
            List<string> grid = Texts(Draw(1.0, 8, 1));
            Assert.Contains("Grid Plate", grid);
            Assert.DoesNotContain("H400*200*8*15", grid);

            List<string> profile = Texts(Draw(1.0, 8, 0));
            Assert.Contains("H400*200*8*15", profile);
            Assert.DoesNotContain("Grid Plate", profile);
        }

        [Fact]
        public void SideView_BoltBodiesPassTheirInnerNutsByOneWithWebSidePlates() {
            string dxf = Draw(1.5, 8, 0);
            // A body's far end is the lower edge (handle 4*number-2) of the top bolts 401, 402,
            // 451, 452 and the upper edge (handle 4*number-3) of the bottom bolts 501, 502, 551,
            // 552.
            foreach (int number in new int[] { 401, 402, 451, 452 }) {
                Assert.Equal(-54, LineY(dxf, 4 * number - 2), 9);
            }
            foreach (int number in new int[] { 501, 502, 551, 552 }) {
                Assert.Equal(-82, LineY(dxf, 4 * number - 3), 9);
            }
        }
    }
}
