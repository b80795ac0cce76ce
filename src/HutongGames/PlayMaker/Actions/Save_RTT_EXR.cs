/*
 * Does the same EXR export as the camera-based action, but reads a render texture given directly.
 * The file is written to filename exactly as given, so a relative name resolves against the
 * process working directory. The branches differ only in the EXR flag.
 */
using UnityEngine;
using System.IO;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory(" === Garbebex ===")]
    [Tooltip("esporta un rendertexture in un file exr direttamente dal RTT")]
    public class Save_RTT_EXR : FsmStateAction
    {
        [RequiredField]
        public RenderTexture output_equirect;

        [RequiredField]
        public FsmString filename;

        /// <summary>
        /// True gives ZIP-compressed EXR with 16-bit channels; false gives 32-bit float channels.
        /// </summary>
        public FsmBool compression = true;


        public override void Reset()
        {
            
        }

        public override void OnEnter()
        {

            if (compression.Value) {
                // Making this texture active is what lets ReadPixels copy from it. The rectangle
                // covers the full texture and is written at 0,0 of the new image.
                RenderTexture.active = output_equirect;
                Texture2D image = new Texture2D(output_equirect.width, output_equirect.height, TextureFormat.RGBAFloat, false);

                image.ReadPixels(new Rect(0, 0, output_equirect.width, output_equirect.height), 0, 0, false);
                image.Apply();

                byte[] file = image.EncodeToEXR(Texture2D.EXRFlags.CompressZIP);
                // The bytes replace any existing file at that path.
                File.WriteAllBytes(filename.Value, file);
                // The temporary texture is released once its bytes have been written.
                Object.Destroy(image);
            }

            else
            {
                RenderTexture.active = output_equirect;
                Texture2D image = new Texture2D(output_equirect.width, output_equirect.height, TextureFormat.RGBAFloat, false);

                image.ReadPixels(new Rect(0, 0, output_equirect.width, output_equirect.height), 0, 0, false);
                image.Apply();

                byte[] file = image.EncodeToEXR(Texture2D.EXRFlags.OutputAsFloat);
                File.WriteAllBytes(filename.Value, file);
                Object.Destroy(image);
            }
            Finish();
        }
     

    }

}
