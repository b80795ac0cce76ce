/*
 * Reads the pixels of a render texture into a temporary float texture, writes them as a PNG to the
 * path in filename, then destroys that texture and finishes.
 */
using System.IO;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(" === Garbebex ===")]
   	[Tooltip("esporta un rendertexture in un file png direttamente dal RTT")]

  public class Save_RTT_PNG : FsmStateAction
{	
   [RequiredField]
    public RenderTexture output_equirect;
	[RequiredField]
	public FsmString filename;
	public override void Reset()
	{

	}

	public override void OnEnter()
	{  
        	// ReadPixels copies from whichever render texture is active, so this must be set
        	// before it.
        	RenderTexture.active = output_equirect;
        	Texture2D image = new Texture2D (output_equirect.width, output_equirect.height, TextureFormat.RGBAFloat, false);
        	image.ReadPixels (new Rect (0,0,output_equirect.width,output_equirect.height), 0, 0,false);
        	image.Apply();
        	byte[] bytes = image.EncodeToPNG ();
		File.WriteAllBytes (filename.Value, bytes);
		Object.Destroy (image);
		Finish();
	}
}
}
