/*
 * Makes a sliced sprite report the tiled type, so NGUI draws it tiled.
 */
using UnityEngine;

/// <summary>
/// Tiled sprite inherits from SlicedSprite in order to allow for dynamic scaling.
/// </summary>

[ExecuteInEditMode]
public class UITiledSprite : UISlicedSprite
{
	public override Type type { get { return Type.Tiled; } }
}
