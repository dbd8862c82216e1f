/*
 * Plays a movie through a CriMana movie material and shows it on a RawImage on the same
 * GameObject, optionally reading the file from a CPK archive that is bound first. One Initialize
 * overload stores the file name, completion callback and volume. The other also starts binding the
 * archive in a coroutine, and PlayMovie waits while isBinding is set before it sets the file. The
 * completion callback is shared state: Update, MovieStop and OnDestroy each run it at most once
 * and then clear it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using CriMana;

public class MoviePlayer : MonoBehaviour
{
        private CriManaMovieMaterial movieMaterial;
        private UnityEngine.UI.RawImage rawImage;
        /// <summary>
        /// Zero means no archive is bound, and UnbindCpk relies on that to skip unbinding.
        /// </summary>
        private uint bindId;
        private CriFsBinder binder;
        private string cpkPath;
        private string movieName;
        private System.Action onComplete;
        /// <summary>
        /// True only while MCDAKIGMHKA is waiting on the bind request; PlayMovie polls it before
        /// calling SetFile.
        /// </summary>
        private bool isBinding;

 /// <summary>
 /// Finds or adds the component on first use, so callers never see null.
 /// </summary>
 private UnityEngine.UI.RawImage MovieImage
        {
            get
            {
                if (rawImage == null) {
                    rawImage = gameObject.GetComponent<UnityEngine.UI.RawImage>();
                    if (rawImage == null) {
                        rawImage = gameObject.AddComponent<UnityEngine.UI.RawImage>();
                    }
                }
                return rawImage;
            }
        }

        private CriManaMovieMaterial MovieMaterial
        {
            get
            {
                if (movieMaterial == null) {
                    movieMaterial = gameObject.GetComponent<CriManaMovieMaterial>();
                    if (movieMaterial == null) {
                        movieMaterial = gameObject.AddComponent<CriManaMovieMaterial>();
                    }
                }
                return movieMaterial;
            }
        }

        public void MoviePause()
        {
            if (MovieMaterial.player.status != Player.Status.Playing) {
                GameLogger.LogErrorMessage13("Movie not Playing");
            } else {
                // Each call flips the pause state, so a second call while paused resumes playback.
                MovieMaterial.Pause(!MovieMaterial.player.IsPaused());
            }
        }

        public void MovieRelease()
        {
            // Checks the field rather than the property, so releasing a player that never made a
            // material does not add one just to destroy it.
            if (movieMaterial != null) {
                MovieStop();
                Destroy(MovieMaterial);
            }
            UnbindCpk();
        }

        public void MovieStart(bool loop)
        {
            if (MovieMaterial.player.status == Player.Status.Playing) {
                GameLogger.LogErrorMessage13("Movie already played.");
                return;
            }
            StartCoroutine(PlayMovie(loop));
        }

        public void MovieStop()
        {
            MovieMaterial.Stop();
            InvokeCallback();
        }

        public void Initialize(string fileName, System.Action callback, float volume = 1.0f)
        {
            binder = null;
            onComplete = callback;
            movieName = fileName;
            isBinding = false;

            // With binder left null, SetFile later reads movieName without an archive, and
            // isBinding is false so PlayMovie does not wait.
            MovieMaterial.player.SetVolume(volume);
            MovieImage.enabled = false;
        }

        public void Initialize(string fileName, string cpkFilePath, System.Action callback, float volume = 1.0f)
        {
            binder = new CriFsBinder();
            onComplete = callback;
            movieName = fileName;
            cpkPath = cpkFilePath;

            MovieMaterial.player.SetVolume(volume);
            // Binding runs asynchronously; a MovieStart issued before it finishes waits inside
            // PlayMovie.
            StartCoroutine("MCDAKIGMHKA");
            MovieImage.enabled = false;
        }

        public void UnbindCpk()
        {
            if (bindId > 0) {
                CriFsBinder.Unbind(bindId);
                bindId = 0;
            }
        }

        void Update()
        {
            if (movieMaterial == null) { return; }
            switch (MovieMaterial.player.status) {
                case Player.Status.PlayEnd:  //再生終了
                    // A looping movie keeps its callback until it is stopped or destroyed.
                    if (MovieMaterial.loop) { break; }  //ループ時は無視する
                    if (onComplete!=null){
                        onComplete();
                    }
                    onComplete = null;
                    break;
                case Player.Status.Error:    //エラー発生
                    if (onComplete != null)
                    {
                        GameLogger.LogErrorMessage13("！！！動画再生エラー！！！\nコールバックを実行します");
                        onComplete();
                   }
                    onComplete = null;
                    break;
                default:
                    break;
            }
        }

        private void OnDestroy()
        {
            UnbindCpk();
            InvokeCallback();
            binder = null;
        }
 private IEnumerator MCDAKIGMHKA()
        {
            isBinding = true;
            CriFsBindRequest bindRequest = CriFsUtility.BindCpk(binder, cpkPath);
            yield return bindRequest.WaitForDone(this);
            isBinding = false;

            // On a failed bind, bindId stays 0 so nothing is unbound later, but binder is still
            // handed to SetFile.
            if (bindRequest.error != null) {
                bindId = 0;
            } else {
                bindId = bindRequest.bindId;
            }
            yield break;
        }

        private IEnumerator PlayMovie(bool loop)
        {
            // Polls every frame until the bind coroutine clears the flag.
            while (isBinding) {
                yield return new WaitForSeconds(0f);
            }
            MovieMaterial.player.SetFile(binder, movieName, Player.SetMode.New);
            MovieMaterial.player.Loop(loop);
            MovieMaterial.Play();
            while (MovieMaterial.player.status != Player.Status.Playing) {
                yield return null;
            }
            // The image stays disabled from Initialize until the player reports Playing, and is
            // shown 0.1 seconds after the material is assigned.
            MovieImage.material = MovieMaterial.material;
            yield return new WaitForSeconds(0.1f);
            MovieImage.enabled = true;
        }

private void InvokeCallback()
        {
            // Clearing the callback after running it means MovieStop followed by OnDestroy, or a
            // PlayEnd seen in Update, fires it only once.
            if (onComplete != null) {
                onComplete();
            }
            onComplete = null;
        }
 }
