namespace WpfApplication1.Properties {
    
    
    /// <summary>
    /// Obrázky programu, načtené z prostředků vložených do sestavení.
    /// </summary>
    internal class Resources {
        
        /// <summary>
        /// Pozadí dialogů; prázdný obrázek (newBG.png) jako zástupce.
        /// </summary>
        internal static global::System.Drawing.Bitmap newBG {
            get {
                return new global::System.Drawing.Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("newBG.png"));
            }
        }
    }
}
