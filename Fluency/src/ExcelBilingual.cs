namespace Fluency
{
    /// <summary>
    /// Where an Excel import puts the translation: @false replaces the source text, bilingualC writes it in a new column to
    /// the right of each source column, bilingualST keeps source and target in one cell with the source above the target, and
    /// BilingualCELLBelow with the source below. BilingualCELLAbove (chosen in ExcelImport) is the same as bilingualST.
    /// Invalid is what getExcelBilingual gives for a file name without a known value.
    /// </summary>
    public enum ExcelBilingual
    {
        @false,
        bilingualC,
        bilingualST,
        BilingualCELLAbove = bilingualST,
        BilingualCELLBelow,
        Invalid
    }
}
