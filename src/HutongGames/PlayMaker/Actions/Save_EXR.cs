/*
 * A PlayMaker action that, on entering its state, copies the camera's target render texture into a
 * temporary float texture. It encodes that texture as EXR and writes it to a file on the user's
 * desktop, then finishes. The two branches differ only in the EXR flag passed to the encoder.
 */
using UnityEngine;
using System.IO;
using System;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory(" === Garbebex ===")]
    [Tooltip("esporta un rendertexture in un file exr")]
    public class Save_EXR : FsmStateAction
    {

        [RequiredField]
        public Camera _cameraWithRendTexture;

        [RequiredField]
        public FsmString filename;

        /// <summary>
        /// Chooses the EXR encoding: true writes ZIP-compressed output with the default 16-bit
        /// channels, and false writes 32-bit float channels.
        /// </summary>
        public FsmBool compression = true;


        public override void Reset()
        {
            
        }

        public override void OnEnter()
        {

            if (compression.Value) {
                // ReadPixels copies from whatever render texture is active, so the camera's target
                // texture must be made active first. A camera with no target texture fails on the
                // next line's width access.
                RenderTexture.active = _cameraWithRendTexture.targetTexture;
                Texture2D image = new Texture2D(_cameraWithRendTexture.targetTexture.width, _cameraWithRendTexture.targetTexture.height, TextureFormat.RGBAFloat, false);

                // The rectangle spans the whole render texture and is written to position 0,0 of
                // the new image, so the image matches the source size exactly.
                image.ReadPixels(new Rect(0, 0, _cameraWithRendTexture.targetTexture.width, _cameraWithRendTexture.targetTexture.height), 0, 0, false);
                image.Apply();

                byte[] file = image.EncodeToEXR(Texture2D.EXRFlags.CompressZIP);
                // The path is the desktop folder, then "/", then the filename. The filename must
                // therefore carry its own .exr extension, and an existing file of that name is
                // overwritten.
                File.WriteAllBytes(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "/" + filename.Value, file);
                // Destroying the temporary texture after the write keeps repeated runs from
                // leaving textures allocated.
                UnityEngine.Object.Destroy(image);

            }

            else
            {
                RenderTexture.active = _cameraWithRendTexture.targetTexture;
                Texture2D image = new Texture2D(_cameraWithRendTexture.targetTexture.width, _cameraWithRendTexture.targetTexture.height, TextureFormat.RGBAFloat, false);

                image.ReadPixels(new Rect(0, 0, _cameraWithRendTexture.targetTexture.width, _cameraWithRendTexture.targetTexture.height), 0, 0, false);
                image.Apply();

                byte[] file = image.EncodeToEXR(Texture2D.EXRFlags.OutputAsFloat);
                File.WriteAllBytes(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "/" + filename.Value, file);
                UnityEngine.Object.Destroy(image);
            }
            Finish();
        }
     

    }

}
