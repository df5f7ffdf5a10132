// Stand-in for the constants of the Sub Systems TE Edit control (see TerControl.cs) that the program names without a namespace,
// so they are declared at global scope. Values are the ones TerControl works with.

/// <summary>Field character types for TerLocateFieldChar (TerInsertDynamicField types 1 and 5, TerInsertToc2 6).</summary>
public enum TerFieldCharType { Default = 0, PageNum = 1, HeaderOrFooterPageCount = 5, TofC = 6 }

/// <summary>TerSetFlags bit: field text may be changed.</summary>
public enum TerFieldModify { Table = 0x4000 }

/// <summary>SetTerCharStyle styles: 0 clears every style.</summary>
public enum TerCharStyle { Normal = 0, Hidden = 0x200 }

/// <summary>Field types for TerLocateField.</summary>
public enum TerField { TypeDate = 2 }

/// <summary>TerGetField properties: 1 = the field code (its format).</summary>
public enum TerFieldProperty { Format = 1 }
