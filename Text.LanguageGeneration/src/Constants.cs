/// <summary>
/// The assembly's pool of name constants. Their text is not known, so each holds its own name.
/// </summary>
internal static class Constants {

	internal const string _0q = "_0q";

	internal const string _vb = "_vb";

	internal const string _vg = "_vg";

	internal const string _vm = "_vm";

	internal const string _vp = "_vp";

	internal const string _vs = "_vs";
}
