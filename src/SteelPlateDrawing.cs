/*
 * Builds a plain-text DXF drawing of a bolted joint and returns it as a single string.
 * DrawConnection works out every coordinate from its numeric inputs and appends entities in a
 * fixed order: first a section view at the origin, then an elevation centred near y = -1.7d with
 * its plates, bolts, labels and two mirrored hole grids. Each entity comes from one of the helpers
 * line, rectangle, cir, dim or tex. The helpers take numbers already formatted as strings, so they
 * depend on the invariant culture that DrawConnection sets before calling them and puts back after
 * the footer. rectangle calls line four times and derives all four handles from one number.
 */
namespace ClassLibrary1 {
    public class SteelPlateDrawing {
        /// <summary>
        /// All lengths are in one drawing unit, and every size printed in a label is multiplied by
        /// 10. b2 selects between two sets of plate and bolt geometry, pro selects the section
        /// label, nnnnn1 sets the bolt columns in the elevation, and nrow and ncolumn set the two
        /// hole grids. The result is built by string concatenation in drawing order.
        /// </summary>
        public string DrawConnection(double t1, double b1, double L1, double t2, double b2, double L2, double d, double h, double tw, double tf, double bf, double lpw, double bpw, double tpw, double D1, double D2, double nnnnn1, double nnnnn2, double aa, double bb, double cc, double dd, double ee, double ff, int pro, int nrow, int ncolumn, string prof) {
            // The header and the closing "ENDSEC\n0\nEOF" must bracket every entity. Each helper
            // ends with "0\n", which starts the next entity, so their outputs can simply be
            // concatenated.
            // DXF needs a point as the decimal separator, so the numbers are written under the
            // invariant culture, and the caller's culture is put back before returning.
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
            System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            // The output has only an ENTITIES section and no header. The trailing "0\n" is the
            // group code that the first helper's entity type follows.
            string b = "0\nSECTION\n2\nENTITIES\n0\n";
            // Each plate here is t1 thick and b1 wide, with its inner face on ±d/2. For example,
            // d=30 and t1=2 give a centre at y=16, so the plate spans 15 to 17.
            b = b + rectangle(System.Convert.ToString(t1), System.Convert.ToString(b1), System.Convert.ToString(0), System.Convert.ToString(d * 0.5 + t1 * 0.5), 1);
            b = b + rectangle(System.Convert.ToString(t1), System.Convert.ToString(b1), System.Convert.ToString(0), System.Convert.ToString(-d * 0.5 - t1 * 0.5), 2);
            b = b + rectangle(System.Convert.ToString(h), System.Convert.ToString(tw), System.Convert.ToString(0), System.Convert.ToString(0), 3);
            b = b + rectangle(System.Convert.ToString(tf), System.Convert.ToString(bf), System.Convert.ToString(0), System.Convert.ToString(h * 0.5 + tf * 0.5), 4);
            b = b + rectangle(System.Convert.ToString(tf), System.Convert.ToString(bf), System.Convert.ToString(0), System.Convert.ToString(-h * 0.5 - tf * 0.5), 5);
            // Vertical dimensions are placed on x = bf/2 + 4, which is 4 beyond the right tip of
            // the tf rectangles. Dimensions 200 and 950 measure from ±d/2 to ±h/2, 951 spans ±(d/2
            // - tf), and 952 is horizontal across ±bf/2, 10 above d/2. The last argument is the
            // rotation, 90 or 0.
            b = b + dim(System.Convert.ToString(bf * 0.5 + 4), System.Convert.ToString(d * 0.5), System.Convert.ToString(bf * 0.5 + 4), System.Convert.ToString(h * 0.5), 200, 90);
            b = b + dim(System.Convert.ToString(bf * 0.5 + 4), System.Convert.ToString(-d * 0.5), System.Convert.ToString(bf * 0.5 + 4), System.Convert.ToString(-h * 0.5), 950, 90);
            b = b + dim(System.Convert.ToString(bf * 0.5 + 4), System.Convert.ToString(-d * 0.5 + tf), System.Convert.ToString(bf * 0.5 + 4), System.Convert.ToString(d * 0.5 - tf), 951, 90);
            b = b + dim(System.Convert.ToString(-bf * 0.5), System.Convert.ToString(d * 0.5 + 10), System.Convert.ToString(bf * 0.5), System.Convert.ToString(d * 0.5 + 10), 952, 0);
            // A leader marks the top t1 plate: a small circle of radius 0.1*D1 placed 0.5 in from
            // the plate's right end, and a line running out to x = lpw/2 - 1.5 + 1.5d. The leaders
            // at 143, 151 and 162 end at the same x, so their tips line up in one column.
            b = b + cir(System.Convert.ToString((b1 * 0.5 - 0.5)), System.Convert.ToString(d * 0.5 + t1 * 0.5), System.Convert.ToString(0.1 * D1), 930);
            b = b + line(System.Convert.ToString((b1 * 0.5 - 0.5)), System.Convert.ToString(d * 0.5 + t1 * 0.5), System.Convert.ToString(lpw * 0.5 - 1.5 + 1.5 * d), System.Convert.ToString(d * 0.5 + t1 * 0.5), 931);
            string label = "2PL ";
            // For example, L1=40, b1=20 and t1=2 give the label "2PL 400*200*20".
            label = label + System.Convert.ToString(L1 * 10);
            label = label + "*";
            label = label + System.Convert.ToString(b1 * 10);
            label = label + "*";
            label = label + System.Convert.ToString(t1 * 10);
            // Every label starts at the shared x = lpw/2 - 1.5 + 0.6d and sits 0.02d above its
            // leader line. The text height d/17 scales with d; for example, d=34 gives 2.
            b = b + tex(System.Convert.ToString((lpw * 0.5 - 1.5 + 0.6 * d)), System.Convert.ToString((d * 0.5 + t1 * 0.5 + 0.02 * d)), label, 932, d / 17);

            // These plates are drawn only when b2 is positive. Only b2 exactly 0 selects the
            // branches below that leave out t2, so a negative b2 draws no such plates but still
            // takes the t2 geometry.
            if (b2 > 0) {
                // The four t2 × b2 plates sit at x = ±(bf/2 - 2D1), with their outer faces on
                // ±h/2. For example, h=26 and t2=1 give a centre at y=12.5, so the plate spans 12
                // to 13.
                b = b + rectangle(System.Convert.ToString(t2), System.Convert.ToString(b2), System.Convert.ToString(-(bf) * 0.5 + 2 * D1), System.Convert.ToString(h * 0.5 - t2 * 0.5), 6);
                b = b + rectangle(System.Convert.ToString(t2), System.Convert.ToString(b2), System.Convert.ToString((bf) * 0.5 - 2 * D1), System.Convert.ToString(h * 0.5 - t2 * 0.5), 7);
                b = b + rectangle(System.Convert.ToString(t2), System.Convert.ToString(b2), System.Convert.ToString(-(bf) * 0.5 + 2 * D1), System.Convert.ToString(-h * 0.5 + t2 * 0.5), 8);
                b = b + rectangle(System.Convert.ToString(t2), System.Convert.ToString(b2), System.Convert.ToString((bf) * 0.5 - 2 * D1), System.Convert.ToString(-h * 0.5 + t2 * 0.5), 9);
                // This leader runs left, the mirror of the one on the right, along the centre line
                // of the upper t2 plates, starting at x = -b2/2.
                b = b + cir(System.Convert.ToString((-b2 * 0.5)), System.Convert.ToString(h * 0.5 - t2 * 0.5), System.Convert.ToString((0.1 * D1)), 940);
                b = b + line(System.Convert.ToString((-b2 * 0.5)), System.Convert.ToString(h * 0.5 - t2 * 0.5), System.Convert.ToString(-(lpw * 0.5 - 1.5 + 1.5 * d)), System.Convert.ToString(h * 0.5 - t2 * 0.5), 941);
                label = "8PL ";
                label = label + System.Convert.ToString(L2 * 10);
                label = label + "*";
                label = label + System.Convert.ToString(b2 * 10);
                label = label + "*";
                label = label + System.Convert.ToString(t2 * 10);
                // The text is placed left of the leader, starting at x = -lpw/2 - 0.8d.
                b = b + tex(System.Convert.ToString((-lpw * 0.5 - 0.8 * d)), System.Convert.ToString((h * 0.5 - t2 * 0.5 + 0.02 * d)), label, 942, d / 17);

            }

            // Both branches draw the same circle (handle 960) and the same line pointing left from
            // the origin. Only the text differs: the fixed "Grid Plate" when pro is 1, otherwise
            // the caller's prof string.
            if (pro == 1) {
                b = b + cir(System.Convert.ToString((0)), System.Convert.ToString(0), System.Convert.ToString((0.1 * D1)), 960);
                b = b + line(System.Convert.ToString((0)), System.Convert.ToString(0), System.Convert.ToString(-(lpw * 0.5 - 1.5 + 1.5 * d)), System.Convert.ToString(0), 961);
                b = b + tex(System.Convert.ToString((-(lpw * 0.5 - 1.5 + 0.6 * d))), System.Convert.ToString((0.02 * d)), "Grid Plate", 962, d / 17);
            } else {
                b = b + cir(System.Convert.ToString((0)), System.Convert.ToString(0), System.Convert.ToString((0.1 * D1)), 960);
                b = b + line(System.Convert.ToString((0)), System.Convert.ToString(0), System.Convert.ToString(-(lpw * 0.5 - 1.5 + 1.5 * d)), System.Convert.ToString(0), 961);
                b = b + tex(System.Convert.ToString((-(lpw * 0.5 - 1.5 + 0.6 * d))), System.Convert.ToString((0.02 * d)), prof, 962, d / 17);
            }
            if (b2 == 0) {
                // The stiffener height 2*D1 + t1 + tf + 1 spans the flange plate, the flange and
                // two bolt-head allowances. For example D1=2, t1=1, tf=1.5 gives 7.5. Its centre
                // is set so the top edge lands at d/2 + t1 + D1.
                b = b + rectangle(System.Convert.ToString(2 * D1 + t1 + tf + 1), System.Convert.ToString(D1), System.Convert.ToString(-System.Math.Min(bf, b1) * 0.5 + 2 * D1), System.Convert.ToString(d * 0.5 + t1 + D1 - (2 * D1 + t1 + tf + 1) * 0.5), 10);
                // The four bolt bodies share the x positions ±(min(bf, b1)/2 - 2D1), so they stay
                // inside whichever of the two widths is narrower.
                b = b + rectangle(System.Convert.ToString(2 * D1 + t1 + tf + 1), System.Convert.ToString(D1), System.Convert.ToString((System.Math.Min(bf, b1) * 0.5 - 2 * D1)), System.Convert.ToString(d * 0.5 + t1 + D1 - (2 * D1 + t1 + tf + 1) * 0.5), 11);
                b = b + rectangle(System.Convert.ToString(2 * D1 + t1 + tf + 1), System.Convert.ToString(D1), System.Convert.ToString(-System.Math.Min(bf, b1) * 0.5 + 2 * D1), System.Convert.ToString(-d * 0.5 - t1 - D1 + (2 * D1 + t1 + tf + 1) * 0.5), 12);
                b = b + rectangle(System.Convert.ToString(2 * D1 + t1 + tf + 1), System.Convert.ToString(D1), System.Convert.ToString(System.Math.Min(bf, b1) * 0.5 - 2 * D1), System.Convert.ToString(-d * 0.5 - t1 - D1 + (2 * D1 + t1 + tf + 1) * 0.5), 13);

                // The head and nut rectangles are D1 tall and 2D1 wide, centred on the bolt bodies
                // above. One sits on the plate's outer face, spanning d/2 + t1 to d/2 + t1 + D1,
                // and the other sits under h/2, spanning h/2 - D1 to h/2. Numbers 890/891 are the
                // top right, 892/893 the top left, 894/895 the bottom right and 896/897 the bottom
                // left.
                b = b + rectangle(System.Convert.ToString(D1), System.Convert.ToString((2 * D1)), System.Convert.ToString(System.Math.Min(bf, b1) * 0.5 - 2 * D1), System.Convert.ToString(d * 0.5 + t1 + 0.5 * D1), 890);
                b = b + rectangle(System.Convert.ToString(D1), System.Convert.ToString((2 * D1)), System.Convert.ToString(System.Math.Min(bf, b1) * 0.5 - 2 * D1), System.Convert.ToString(h * 0.5 - 0.5 * D1), 891);
                b = b + rectangle(System.Convert.ToString(D1), System.Convert.ToString((2 * D1)), System.Convert.ToString(-System.Math.Min(bf, b1) * 0.5 + 2 * D1), System.Convert.ToString(d * 0.5 + t1 + 0.5 * D1), 892);
                b = b + rectangle(System.Convert.ToString(D1), System.Convert.ToString((2 * D1)), System.Convert.ToString(-System.Math.Min(bf, b1) * 0.5 + 2 * D1), System.Convert.ToString(h * 0.5 - 0.5 * D1), 893);
                b = b + rectangle(System.Convert.ToString(D1), System.Convert.ToString((2 * D1)), System.Convert.ToString(System.Math.Min(bf, b1) * 0.5 - 2 * D1), System.Convert.ToString(-d * 0.5 - t1 - 0.5 * D1), 894);
                b = b + rectangle(System.Convert.ToString(D1), System.Convert.ToString((2 * D1)), System.Convert.ToString(System.Math.Min(bf, b1) * 0.5 - 2 * D1), System.Convert.ToString(-h * 0.5 + 0.5 * D1), 895);
                b = b + rectangle(System.Convert.ToString(D1), System.Convert.ToString((2 * D1)), System.Convert.ToString(-System.Math.Min(bf, b1) * 0.5 + 2 * D1), System.Convert.ToString(-d * 0.5 - t1 - 0.5 * D1), 896);
                b = b + rectangle(System.Convert.ToString(D1), System.Convert.ToString((2 * D1)), System.Convert.ToString(-System.Math.Min(bf, b1) * 0.5 + 2 * D1), System.Convert.ToString(-h * 0.5 + 0.5 * D1), 897);
            }
            else{
                // With inner plates present, the bolt body gains t2 in length while its outer end
                // stays at d/2 + t1 + D1.
                b = b + rectangle(System.Convert.ToString(2 * D1 + t1 + tf + t2 + 1), System.Convert.ToString(D1), System.Convert.ToString(-System.Math.Min(bf, b1) * 0.5 + 2 * D1), System.Convert.ToString(d * 0.5 + t1 + D1 - (2 * D1 + t1 + tf + t2 + 1) * 0.5), 10);
                b = b + rectangle(System.Convert.ToString(2 * D1 + t1 + tf + t2 + 1), System.Convert.ToString(D1), System.Convert.ToString((System.Math.Min(bf, b1) * 0.5 - 2 * D1)), System.Convert.ToString(d * 0.5 + t1 + D1 - (2 * D1 + t1 + tf + t2 + 1) * 0.5), 11);
                b = b + rectangle(System.Convert.ToString(2 * D1 + t1 + tf + t2 + 1), System.Convert.ToString(D1), System.Convert.ToString(-System.Math.Min(bf, b1) * 0.5 + 2 * D1), System.Convert.ToString(-d * 0.5 - t1 - D1 + (2 * D1 + t1 + tf + t2 + 1) * 0.5), 12);
                b = b + rectangle(System.Convert.ToString(2 * D1 + t1 + tf + t2 + 1), System.Convert.ToString(D1), System.Convert.ToString(System.Math.Min(bf, b1) * 0.5 - 2 * D1), System.Convert.ToString(-d * 0.5 - t1 - D1 + (2 * D1 + t1 + tf + t2 + 1) * 0.5), 13);

                b = b + rectangle(System.Convert.ToString(D1), System.Convert.ToString((2 * D1)), System.Convert.ToString(System.Math.Min(bf, b1) * 0.5 - 2 * D1), System.Convert.ToString(d * 0.5 + t1 + 0.5 * D1), 890);
                // The inner nut moves t2 further in, so it sits under the t2 plate that spans h/2
                // - t2 to h/2.
                b = b + rectangle(System.Convert.ToString(D1), System.Convert.ToString((2 * D1)), System.Convert.ToString(System.Math.Min(bf, b1) * 0.5 - 2 * D1), System.Convert.ToString(h * 0.5 - 0.5 * D1 - t2), 891);
                b = b + rectangle(System.Convert.ToString(D1), System.Convert.ToString((2 * D1)), System.Convert.ToString(-System.Math.Min(bf, b1) * 0.5 + 2 * D1), System.Convert.ToString(d * 0.5 + t1 + 0.5 * D1), 892);
                b = b + rectangle(System.Convert.ToString(D1), System.Convert.ToString((2 * D1)), System.Convert.ToString(-System.Math.Min(bf, b1) * 0.5 + 2 * D1), System.Convert.ToString(h * 0.5 - 0.5 * D1 - t2), 893);
                b = b + rectangle(System.Convert.ToString(D1), System.Convert.ToString((2 * D1)), System.Convert.ToString(System.Math.Min(bf, b1) * 0.5 - 2 * D1), System.Convert.ToString(-d * 0.5 - t1 - 0.5 * D1), 894);
                b = b + rectangle(System.Convert.ToString(D1), System.Convert.ToString((2 * D1)), System.Convert.ToString(System.Math.Min(bf, b1) * 0.5 - 2 * D1), System.Convert.ToString(-h * 0.5 + 0.5 * D1 + t2), 895);
                b = b + rectangle(System.Convert.ToString(D1), System.Convert.ToString((2 * D1)), System.Convert.ToString(-System.Math.Min(bf, b1) * 0.5 + 2 * D1), System.Convert.ToString(-d * 0.5 - t1 - 0.5 * D1), 896);
                b = b + rectangle(System.Convert.ToString(D1), System.Convert.ToString((2 * D1)), System.Convert.ToString(-System.Math.Min(bf, b1) * 0.5 + 2 * D1), System.Convert.ToString(-h * 0.5 + 0.5 * D1 + t2), 897);
            }
            b = b + line(System.Convert.ToString(-L1 * 0.5 - L1 * 0.1), System.Convert.ToString(-d * 1.2), System.Convert.ToString(L1 * 0.5 + L1 * 0.1), System.Convert.ToString(-d * 1.2), 300);
            b = b + line(System.Convert.ToString(-L1 * 0.5 - L1 * 0.1), System.Convert.ToString(-d * 1.2 - tf), System.Convert.ToString((-1)), System.Convert.ToString((-d * 1.2 - tf)), 301);
            b = b + line(System.Convert.ToString((1)), System.Convert.ToString((-d * 1.2 - tf)), System.Convert.ToString((L1 * 0.5 + L1 * 0.1)), System.Convert.ToString((-d * 1.2 - tf)), 302);
            b = b + line(System.Convert.ToString((-L1 * 0.5 - L1 * 0.1)), System.Convert.ToString((-d * 1.2 - d + tf)), System.Convert.ToString((-1)), System.Convert.ToString((-d * 1.2 - d + tf)), 303);
            b = b + line(System.Convert.ToString((1)), System.Convert.ToString((-d * 1.2 - d + tf)), System.Convert.ToString((L1 * 0.5 + L1 * 0.1)), System.Convert.ToString((-d * 1.2 - d + tf)), 304);
            b = b + line(System.Convert.ToString((-1)), System.Convert.ToString((-d * 1.2 - tf)), System.Convert.ToString((-1)), System.Convert.ToString((-d * 1.2 - d + tf)), 305);
            b = b + line(System.Convert.ToString((1)), System.Convert.ToString((-d * 1.2 - tf)), System.Convert.ToString((1)), System.Convert.ToString((-d * 1.2 - d + tf)), 306);
            b = b + line(System.Convert.ToString(-L1 * 0.5 - L1 * 0.1), System.Convert.ToString(-d * 1.2 - d), System.Convert.ToString(L1 * 0.5 + L1 * 0.1), System.Convert.ToString(-d * 1.2 - d), 307);
            // The two L1-long plates are centred on x = 0, one above the line at -1.2d and one
            // below the line at -2.2d.
            b = b + rectangle(System.Convert.ToString(t1), System.Convert.ToString(L1), System.Convert.ToString((0)), System.Convert.ToString(-d * 1.2 + t1 * 0.5), 14);
            b = b + rectangle(System.Convert.ToString(t1), System.Convert.ToString(L1), System.Convert.ToString((0)), System.Convert.ToString(-d * 1.2 - d - t1 * 0.5), 15);

            // Each t2 × L2 plate starts at the gap edge x = ±1 and extends L2 outward, lying
            // against the inner lines at -1.2d - tf and -2.2d + tf. These plates are drawn
            // whatever b2 is.
            b = b + rectangle(System.Convert.ToString(t2), System.Convert.ToString(L2), System.Convert.ToString((-1 - L2 * 0.5)), System.Convert.ToString(-d * 1.2 - tf - t2 * 0.5), 16);
            b = b + rectangle(System.Convert.ToString(t2), System.Convert.ToString(L2), System.Convert.ToString((1 + L2 * 0.5)), System.Convert.ToString(-d * 1.2 - tf - t2 * 0.5), 17);
            b = b + rectangle(System.Convert.ToString(t2), System.Convert.ToString(L2), System.Convert.ToString((-1 - L2 * 0.5)), System.Convert.ToString(-d * 1.2 - d + tf + t2 * 0.5), 18);
            b = b + rectangle(System.Convert.ToString(t2), System.Convert.ToString(L2), System.Convert.ToString((1 + L2 * 0.5)), System.Convert.ToString(-d * 1.2 - d + tf + t2 * 0.5), 19);
            if (b2 == 0) {
                // Each i adds one bolt column on each side of the joint, at top and bottom. A
                // column has the bolt body, head and nut, so 12 rectangles per i. The loop bound
                // compares an int with the double nnnnn1, so a fractional count rounds down. For
                // example 1.5 gives only i = 1.
                for (int i = 1; i <= nnnnn1; i++) {
                    // Column i is centred at x = ±(2.5 + 2D1 + (i-1)*3D1), so columns are 3D1
                    // apart. For example, D1=2 gives ±6.5 and ±12.5. The numbers 920+i and 940+i
                    // meet at i=20 (as do 960+i and 980+i), so rectangle handles stay distinct
                    // only while nnnnn1 is below 20.
                    b = b + rectangle(System.Convert.ToString(2 * D1 + t1 + tf + 1), System.Convert.ToString(D1), System.Convert.ToString((-2.5 - 2 * D1 - (i - 1) * 3 * D1)), System.Convert.ToString(-d * 1.2 + t1 + D1 - (2 * D1 + t1 + tf + 1) * 0.5), 400 + i);
                    // The two D1 × 2D1 rectangles of each top column sit on the top plate's outer
                    // face, from -1.2d + t1 upward, and under the inner line, from -1.2d - tf
                    // downward.
                    b = b + rectangle(System.Convert.ToString(D1), System.Convert.ToString((2 * D1)), System.Convert.ToString((-2.5 - 2 * D1 - (i - 1) * 3 * D1)), System.Convert.ToString(-d * 1.2 + t1 + 0.5 * D1), 920 + i);
                    b = b + rectangle(System.Convert.ToString(D1), System.Convert.ToString((2 * D1)), System.Convert.ToString((-2.5 - 2 * D1 - (i - 1) * 3 * D1)), System.Convert.ToString(-d * 1.2 - tf - 0.5 * D1), 940 + i);
                    b = b + rectangle(System.Convert.ToString(2 * D1 + t1 + tf + 1), System.Convert.ToString(D1), System.Convert.ToString((2.5 + 2 * D1 + (i - 1) * 3 * D1)), System.Convert.ToString(-d * 1.2 + t1 + D1 - (2 * D1 + t1 + tf + 1) * 0.5), 450 + i);
                    b = b + rectangle(System.Convert.ToString(D1), System.Convert.ToString((2 * D1)), System.Convert.ToString((2.5 + 2 * D1 + (i - 1) * 3 * D1)), System.Convert.ToString(-d * 1.2 + t1 + 0.5 * D1), 960 + i);
                    b = b + rectangle(System.Convert.ToString(D1), System.Convert.ToString((2 * D1)), System.Convert.ToString((2.5 + 2 * D1 + (i - 1) * 3 * D1)), System.Convert.ToString(-d * 1.2 - tf - 0.5 * D1), 980 + i);
                    // The bottom columns mirror the top ones about y = -1.7d, and -d*2.2 equals
                    // -d*1.2 - d, the outer bottom line.
                    b = b + rectangle(System.Convert.ToString(2 * D1 + t1 + tf + 1), System.Convert.ToString(D1), System.Convert.ToString((-2.5 - 2 * D1 - (i - 1) * 3 * D1)), System.Convert.ToString(-d * 2.2 - t1 - D1 + (2 * D1 + t1 + tf + 1) * 0.5), 500 + i);
                    b = b + rectangle(System.Convert.ToString(D1), System.Convert.ToString((2 * D1)), System.Convert.ToString((-2.5 - 2 * D1 - (i - 1) * 3 * D1)), System.Convert.ToString(-d * 2.2 - t1 - 0.5 * D1), 1000 + i);
                    b = b + rectangle(System.Convert.ToString(D1), System.Convert.ToString((2 * D1)), System.Convert.ToString((-2.5 - 2 * D1 - (i - 1) * 3 * D1)), System.Convert.ToString(-d * 2.2 + tf + 0.5 * D1), 1020 + i);
                    b = b + rectangle(System.Convert.ToString(2 * D1 + t1 + tf + 1), System.Convert.ToString(D1), System.Convert.ToString((2.5 + 2 * D1 + (i - 1) * 3 * D1)), System.Convert.ToString(-d * 2.2 - t1 - D1 + (2 * D1 + t1 + tf + 1) * 0.5), 550 + i);
                    b = b + rectangle(System.Convert.ToString(D1), System.Convert.ToString((2 * D1)), System.Convert.ToString((2.5 + 2 * D1 + (i - 1) * 3 * D1)), System.Convert.ToString(-d * 2.2 - t1 - 0.5 * D1), 1040 + i);
                    b = b + rectangle(System.Convert.ToString(D1), System.Convert.ToString((2 * D1)), System.Convert.ToString((2.5 + 2 * D1 + (i - 1) * 3 * D1)), System.Convert.ToString(-d * 2.2 + tf + 0.5 * D1), 1060 + i);
                }
            } else{
                // This loop matches the one above, except that the bodies are longer by t2 and the
                // inner rectangles move t2 further in so they clear the t2 plates.
                for (int i = 1; i <= nnnnn1; i++) {
                    b = b + rectangle(System.Convert.ToString(2 * D1 + t1 + tf + t2 + 1), System.Convert.ToString(D1), System.Convert.ToString((-2.5 - 2 * D1 - (i - 1) * 3 * D1)), System.Convert.ToString(-d * 1.2 + t1 + D1 - (2 * D1 + t1 + tf + t2 + 1) * 0.5), 400 + i);
                    b = b + rectangle(System.Convert.ToString(D1), System.Convert.ToString((2 * D1)), System.Convert.ToString((-2.5 - 2 * D1 - (i - 1) * 3 * D1)), System.Convert.ToString(-d * 1.2 + t1 + 0.5 * D1), 920 + i);
                    b = b + rectangle(System.Convert.ToString(D1), System.Convert.ToString((2 * D1)), System.Convert.ToString((-2.5 - 2 * D1 - (i - 1) * 3 * D1)), System.Convert.ToString(-d * 1.2 - tf - t2 - 0.5 * D1), 940 + i);
                    b = b + rectangle(System.Convert.ToString(2 * D1 + t1 + tf + t2 + 1), System.Convert.ToString(D1), System.Convert.ToString((2.5 + 2 * D1 + (i - 1) * 3 * D1)), System.Convert.ToString(-d * 1.2 + t1 + D1 - (2 * D1 + t1 + tf + t2 + 1) * 0.5), 450 + i);
                    b = b + rectangle(System.Convert.ToString(D1), System.Convert.ToString((2 * D1)), System.Convert.ToString((2.5 + 2 * D1 + (i - 1) * 3 * D1)), System.Convert.ToString(-d * 1.2 + t1 + 0.5 * D1), 960 + i);
                    b = b + rectangle(System.Convert.ToString(D1), System.Convert.ToString((2 * D1)), System.Convert.ToString((2.5 + 2 * D1 + (i - 1) * 3 * D1)), System.Convert.ToString(-d * 1.2 - tf - t2 - 0.5 * D1), 980 + i);
                    // -(2.5 + …) equals -2.5 - …, so these x positions match the left column used
                    // on the other lines.
                    b = b + rectangle(System.Convert.ToString(2 * D1 + t1 + tf + t2 + 1), System.Convert.ToString(D1), System.Convert.ToString(-(2.5 + 2 * D1 + (i - 1) * 3 * D1)), System.Convert.ToString(-d * 2.2 - t1 - D1 + (2 * D1 + t1 + tf + t2 + 1) * 0.5), 500 + i);
                    b = b + rectangle(System.Convert.ToString(D1), System.Convert.ToString((2 * D1)), System.Convert.ToString(-(2.5 + 2 * D1 + (i - 1) * 3 * D1)), System.Convert.ToString(-d * 2.2 - t1 - 0.5 * D1), 1000 + i);
                    b = b + rectangle(System.Convert.ToString(D1), System.Convert.ToString((2 * D1)), System.Convert.ToString((-2.5 - 2 * D1 - (i - 1) * 3 * D1)), System.Convert.ToString(-d * 2.2 + tf + t2 + 0.5 * D1), 1020 + i);
                    b = b + rectangle(System.Convert.ToString(2 * D1 + t1 + tf + t2 + 1), System.Convert.ToString(D1), System.Convert.ToString((2.5 + 2 * D1 + (i - 1) * 3 * D1)), System.Convert.ToString(-d * 2.2 - t1 - D1 + (2 * D1 + t1 + tf + t2 + 1) * 0.5), 550 + i);
                    b = b + rectangle(System.Convert.ToString(D1), System.Convert.ToString((2 * D1)), System.Convert.ToString((2.5 + 2 * D1 + (i - 1) * 3 * D1)), System.Convert.ToString(-d * 2.2 - t1 - 0.5 * D1), 1040 + i);
                    b = b + rectangle(System.Convert.ToString(D1), System.Convert.ToString((2 * D1)), System.Convert.ToString((2.5 + 2 * D1 + (i - 1) * 3 * D1)), System.Convert.ToString(-d * 2.2 + tf + t2 + 0.5 * D1), 1060 + i);
                }
            }
            
            // This leader circle uses nnnnn1 directly rather than the rounded-down loop count. It
            // lies 1 left of the outermost right column centre, at y = -1.2d + 0.75. For example,
            // D1=2 and nnnnn1=2 give x = 11.5, against a column centre of 12.5.
            b = b + cir( System.Convert.ToString((1.5 + 2 * D1 + (nnnnn1 - 1) * 3 * D1)), System.Convert.ToString((-1.2 * d + 0.75)), System.Convert.ToString((0.1 * D1)), 830);
            b = b + line( System.Convert.ToString((1.5 + 2 * D1 + (nnnnn1 - 1) * 3 * D1)), System.Convert.ToString((-1.2 * d + 0.75)), System.Convert.ToString((lpw * 0.5 - 1.5 + 1.5 * d)), System.Convert.ToString((-1.2 * d + 0.75)), 831);
            // The count is 8*nnnnn1 and is also taken from the double. For example, nnnnn1=2 and
            // D1=2 give "16BOLTS D20", while nnnnn1=1.5 prints "12BOLTS D20" although the loops
            // draw only i = 1.
            label = System.Convert.ToString(8 * nnnnn1);
            label = label + "BOLTS D";
            label = label + System.Convert.ToString(10 * D1);
            b = b + tex(System.Convert.ToString((lpw * 0.5 - 1.5 + 0.6 * d)), System.Convert.ToString((-1.2 * d + 0.75 + 0.02 * d)), label, 832, d / 17);

            // The lpw-wide, bpw-tall plate is centred at (0, -1.7d), midway between the
            // elevation's outer lines. tpw appears only in its label.
            b = b + rectangle(System.Convert.ToString(bpw), System.Convert.ToString(lpw), System.Convert.ToString((0)), System.Convert.ToString(-d * 1.2 - 0.5 * d), 20);
            // Its leader starts 1.5 inside the plate's right edge, with a circle of radius 0.2*D2.
            b = b + cir(System.Convert.ToString((lpw * 0.5 - 1.5)), System.Convert.ToString((-d * 1.2 - 0.5 * d)), System.Convert.ToString((0.2 * D2)), 800);
            b = b + line(System.Convert.ToString((lpw * 0.5 - 1.5)), System.Convert.ToString((-d * 1.2 - 0.5 * d)), System.Convert.ToString((lpw * 0.5 - 1.5 + 1.5 * d)), System.Convert.ToString((-d * 1.2 - 0.5 * d)), 801);
            label = "PL ";
            label = label + System.Convert.ToString(lpw * 10);
            label = label + "*";
            label = label + System.Convert.ToString(bpw * 10);
            label = label + "*";
            label = label + System.Convert.ToString(tpw * 10);
            // The text y of -1.68d is 0.02d above this leader at -1.7d, in line with the other
            // labels.
            b = b + tex(System.Convert.ToString(lpw * 0.5 - 1.5 + 0.6 * d), System.Convert.ToString((-d * 1.2 - 0.48 * d)), label, 802, d / 17);


            b = b + cir(System.Convert.ToString((lpw * 0.5 - ff)), System.Convert.ToString((-d * 1.2 - 0.5 * d + bpw * 0.5 - aa)), System.Convert.ToString((0.1 * D2)), 820);
            b = b + line(System.Convert.ToString((lpw * 0.5 - ff)), System.Convert.ToString((-d * 1.2 - 0.5 * d + bpw * 0.5 - aa)), System.Convert.ToString((lpw * 0.5 - 1.5 + 1.5 * d)), System.Convert.ToString((-d * 1.2 - 0.5 * d + bpw * 0.5 - aa)), 821);
            // The count covers both grids. For example, nrow=3 and ncolumn=2 give "12BOLTS D"
            // followed by D2*10. If either is 0, no holes are drawn but the label still reads 0.
            label = System.Convert.ToString(2 * nrow * ncolumn);
            label = label + "BOLTS D";
            label = label + System.Convert.ToString(D2 * 10);
            b = b + tex(System.Convert.ToString(lpw * 0.5 - 1.5 + 0.6 * d), System.Convert.ToString((-d * 1.2 - 0.48 * d + bpw * 0.5 - aa)), label, 822, d / 17);

            b = b + line(System.Convert.ToString(-L1 * 0.5 - L1 * 0.1), System.Convert.ToString(-d), System.Convert.ToString(-L1 * 0.5 - L1 * 0.1), System.Convert.ToString(2 * (-d * 1.2)), 310);
            b = b + line(System.Convert.ToString(L1 * 0.5 + L1 * 0.1), System.Convert.ToString(-d), System.Convert.ToString(L1 * 0.5 + L1 * 0.1), System.Convert.ToString(2 * (-d * 1.2)), 311);
            // The holes are numbered row by row, starting at 1. The left grid uses 601 and up and
            // the right grid 661 and up, so they stay distinct only while nrow*ncolumn is 60 or
            // fewer.
            int hole = 0;
            // The left grid starts at x = -lpw/2 + ff and steps +ee toward the centre for each
            // column. Rows start bpw/2 - aa below… wait, rows start at aa below the plate's top
            // edge, -1.7d + bpw/2, and step down by bb. For example, lpw=30, ff=4, ee=5 and
            // ncolumn=2 give x = -11 and -6. The radius D2/2 makes each hole D2 across.
            for (int i = 1; i <= nrow; i++) {
                for (int j = 1; j <= ncolumn; j++) {
                    hole = hole + 1;
                    b = b + cir(System.Convert.ToString(-lpw * 0.5 + ff + (j - 1) * ee), System.Convert.ToString(-d * 1.2 - 0.5 * d + bpw * 0.5 - aa - (i - 1) * bb), System.Convert.ToString(D2 * 0.5), 600 + hole);
                }
            }
            // hole is reset so the right grid numbers again from 1, which puts its circles at 661
            // and up.
            hole = 0;
            for (int i = 1; i <= nrow; i++) {
                for (int j = 1; j <= ncolumn; j++) {
                    hole = hole + 1;
                    // The right grid mirrors the left in x only and uses the same rows. For
                    // example, the values above give x = 11 and 6.
                    b = b + cir(System.Convert.ToString(lpw * 0.5 - ff - (j - 1) * ee), System.Convert.ToString(-d * 1.2 - 0.5 * d + bpw * 0.5 - aa - (i - 1) * bb), System.Convert.ToString(D2 * 0.5), 660 + hole);
                }
            }
            // The footer follows the "0\n" left by the last entity, so it supplies the type name
            // that group code needs.
            b = b + "ENDSEC\n0\nEOF";
            System.Globalization.CultureInfo.CurrentCulture = culture;
            return (b);
        }
        /// <summary>
        /// Emits one DXF LINE. Group 5 is the handle, and layer 8 is "0". The coordinates are taken
        /// as already-formatted strings, and z is always 0.
        /// </summary>
        private string line(string x1, string y1, string x2, string y2, int handle) {
            // Every value is followed by a newline, which keeps the file in DXF's code/value line
            // pairs, and the entity ends with "0\n" for whatever follows. Both z values are
            // written as 0.
            string entity = "LINE\n5\n";
            entity = entity + System.Convert.ToString(handle);
            entity = entity + "\n8\n0\n10\n";
            entity = entity + x1;
            entity = entity + "\n20\n";
            entity = entity + y1;
            entity = entity + "\n30\n0\n11\n";
            entity = entity + x2;
            entity = entity + "\n21\n";
            entity = entity + y2;
            entity = entity + "\n31\n0\n0\n";
            return (entity);
        }
        /// <summary>
        /// Emits a rectangle as four LINEs: a is its height, b its width, and (x, y) its centre.
        /// The handles are 4*number-3 to 4*number, so number=1 uses 1 to 4 and number=2 uses 5 to
        /// 8. Callers must keep number values apart by at least one to avoid shared handles.
        /// </summary>
        private string rectangle(string a, string b, string x, string y, int number) {
            string lines;
            // The strings are parsed back with the same invariant-culture conversion that produced
            // them, so the decimal separator matches.
            double height = System.Convert.ToDouble(a);
            double width = System.Convert.ToDouble(b);
            double centreX = System.Convert.ToDouble(x);
            double centreY = System.Convert.ToDouble(y);
            // The edges are emitted in the order top, bottom, left, right, with handles 4n-3 to
            // 4n. For example, a=2, b=10, x=0, y=16 give a top edge from (-5, 17) to (5, 17) and a
            // bottom edge at y=15.
            lines = line(System.Convert.ToString(centreX - 0.5 * width), System.Convert.ToString(centreY + 0.5 * height), System.Convert.ToString(centreX + 0.5 * width), System.Convert.ToString(centreY + 0.5 * height), (number - 1) * 3 + number);
            lines = lines + line(System.Convert.ToString(centreX - 0.5 * width), System.Convert.ToString(centreY - 0.5 * height), System.Convert.ToString(centreX + 0.5 * width), System.Convert.ToString(centreY - 0.5 * height), (number - 1) * 3 + number + 1);
            lines = lines + line(System.Convert.ToString(centreX - 0.5 * width), System.Convert.ToString(centreY - 0.5 * height), System.Convert.ToString(centreX - 0.5 * width), System.Convert.ToString(centreY + 0.5 * height), (number - 1) * 3 + number + 2);
            lines = lines + line(System.Convert.ToString(centreX + 0.5 * width), System.Convert.ToString(centreY - 0.5 * height), System.Convert.ToString(centreX + 0.5 * width), System.Convert.ToString(centreY + 0.5 * height), (number - 1) * 3 + number + 3);
            return (lines);
        }

        /// <summary>
        /// Emits one DXF CIRCLE on layer 0 with centre (x, y), z 0 and radius R, all copied as
        /// given. Because R is a radius, callers pass D2*0.5 to draw a hole D2 across and 0.1*D1
        /// for a leader dot.
        /// </summary>
        private string cir(string x, string y, string R, int handle) {
            string entity = "CIRCLE\n5\n";
            entity = entity + System.Convert.ToString(handle);
            entity = entity + "\n8\n0\n10\n";
            entity = entity + x;
            entity = entity + "\n20\n";
            entity = entity + y;
            entity = entity + "\n30\n0\n40\n";
            entity = entity + R;
            entity = entity + "\n0\n";
            return (entity);
        }
        /// <summary>
        /// Emits a DXF DIMENSION with the block name "*D" followed by the handle. The text position
        /// is placed 4 right of and 2 below the first point. Group 50 is the rotation in degrees: 90
        /// gives a vertical dimension and 0 a horizontal one. The "&lt;&gt;" in the text stands for
        /// the measured value, shown at height 8.
        /// </summary>
        private string dim(string x1, string y1, string x2, string y2, int handle,double degree) {
            string entity = "DIMENSION\n5\n";
            entity = entity + System.Convert.ToString(handle);
            // Group 62 sets colour 1, and group 2 names the block "*D" plus the handle. For
            // example, handle 200 gives "*D200", so each dimension's block name is unique while
            // its handle is.
            entity = entity + "\n8\n0\n62\n1\n2\n*D";
            entity = entity + System.Convert.ToString(handle);
            entity = entity + "\n10\n";
            // x1 and y1 are parsed back as doubles to apply the offset, which depends on them
            // having been written under the same invariant culture.
            entity = entity + System.Convert.ToString(System.Convert.ToDouble(x1) + 4);
            entity = entity + "\n20\n";
            entity = entity + System.Convert.ToString(System.Convert.ToDouble(y1) - 2);
            // Groups 11 and 21 are fixed constants, so they are identical for every dimension
            // whatever points are passed. Group 70 is type 0, which takes its direction from the
            // group 50 angle.
            entity = entity + "\n30\n0.0\n11\n3.5\n21\n1.0366384427698061\n31\n0.0\n70\n0\n1\n";
            // The C# "\\" yields one backslash, so the text written is {\H8x;<>}.
            entity = entity + "{\\" + "H8x;<>}\n13\n";
            entity = entity + x1;
            entity = entity + "\n23\n";
            entity = entity + y1;
            entity = entity + "\n33\n0\n14\n";
            entity = entity + x2;
            entity = entity + "\n24\n";
            entity = entity + y2;
            entity = entity + "\n34\n0\n50\n";
            // The rotation is formatted under the current culture, which DrawConnection has set to
            // invariant.
            entity = entity + System.Convert.ToString(degree);
            entity = entity + "\n0\n";
            return (entity);
        }
        /// <summary>
        /// Emits one DXF TEXT. Group 40 is the height, and group 1 carries the text as given, so it
        /// must not contain a newline.
        /// </summary>
        private string tex(string x1, string y1, string text, int handle, double height) {
            string entity = "TEXT\n5\n";
            entity = entity + System.Convert.ToString(handle);
            entity = entity + "\n8\n0\n10\n";
            entity = entity + x1;
            entity = entity + "\n20\n";
            entity = entity + y1;
            entity = entity + "\n30\n0.0\n40\n";
            // height is a double formatted here, unlike the position strings, which are passed in
            // already formatted. DrawConnection passes d/17.
            entity = entity + System.Convert.ToString(height);
            entity = entity + "\n1\n";
            entity = entity + text;
            entity = entity + "\n0\n";
            return (entity);
        }
    }
}
