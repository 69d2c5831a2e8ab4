namespace ClassLibrary1 {
    public class Program {
        /// <summary>
        /// Draws one splice joint of an H400*200*8*15 beam and writes the DXF text to the file
        /// named by the first argument.
        /// </summary>
        static void Main(string[] args) {
            SteelPlateDrawing drawing = new SteelPlateDrawing();
            string dxf = drawing.DrawConnection(1.2, 20, 50, 1.0, 8, 25, 40, 37, 0.8, 1.5, 20, 30, 28, 0.9, 2, 2.2, 2, 0, 4, 7, 0, 0, 6, 4, 0, 3, 2, "H400*200*8*15");
            System.IO.File.WriteAllText(args[0], dxf);
        }
    }
}
