/*
 * Coroutine state machines that show one alert through Owner's CreateAlertRoutine and, in one
 * case, then return to the title scene. Each MoveNext reads State and parks it at -1 before
 * acting, so that only a recognised step does any work. Step 0 starts the alert routine with
 * Owner.StartCoroutine and yields the returned Coroutine, which a Unity coroutine waits on before
 * the next step. Step 1 finishes the sequence. Dispose forces the finished state, and Reset is not
 * supported. Owner must be set and State must be 0 before the first MoveNext.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public partial class Api : SingletonMonoBehaviour<Api>
{
    /// <summary>
    /// Shows BundleName as the message under Api.AlertTitle with a single "OK" button, and changes
    /// no scene afterwards.
    /// </summary>
    private sealed class AssetLoadEnumerator : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal string BundleName;
        internal Api Owner;
        internal object CurrentValue;
        internal bool IsDisposed;
        /// <summary>
        /// State 0 means not started, 1 means waiting for the alert, and -1 means finished.
        /// </summary>
        internal int State;

        public AssetLoadEnumerator()
        {
        }

        public bool MoveNext()
        {
            int state = State;
            // Parking State at -1 first means any state other than 0 or 1 falls through and
            // returns false.
            State = -1;
            switch (state)
            {
                case 0:
                    CurrentValue = Owner.StartCoroutine(Owner.CreateAlertRoutine(Api.AlertTitle, BundleName, null, "OK", string.Empty));
                    // If Dispose ran while the alert was starting, State stays -1. The alert is
                    // still yielded once, and the next call returns false.
                    if (!IsDisposed)
                    {
                        State = 1;
                    }
                    return true;
                // Reached when the enumerator is resumed after the alert coroutine. There is no
                // further work, so the sequence ends.
                case 1:
                    State = -1;
                    break;
            }
            return false;
        }

        object IEnumerator.Current
        {
            get
            {
                return CurrentValue;
            }
        }

        object IEnumerator<object>.Current
        {
            get
            {
                return CurrentValue;
            }
        }

        public void Reset()
        {
            throw new NotSupportedException();
        }

        public void Dispose()
        {
            IsDisposed = true;
            State = -1;
        }
    }

    /// <summary>
    /// The maintenance screen: shows the title and message of the server's popupData with one
    /// "OK" button, then goes back to the title scene.
    /// </summary>
    private sealed class DataLoadRoutine : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Source is read with ObjectReader and must hold a "popupData" entry that has "title" and
        /// "message".
        /// </summary>
        internal object Source;
        internal Api Owner;
        internal object CurrentValue;
        internal bool IsDisposed;
        internal int State;

        public bool MoveNext()
        {
            int state = State;
            State = -1;
            switch (state)
            {
                case 0:
                    ObjectReader popup = new ObjectReader(new ObjectReader(Source).GetValue<object>("popupData"));
                    string title = popup.GetValue<string>("title");
                    // A null or empty title falls back to Api.AlertTitle. For example, a title of
                    // "" shows AlertTitle. The message gets no fallback.
                    if (string.IsNullOrEmpty(title))
                    {
                        title = Api.AlertTitle;
                    }
                    CurrentValue = Owner.StartCoroutine(Owner.CreateAlertRoutine(title, popup.GetValue<string>("message"), null, "OK", string.Empty));
                    if (!IsDisposed)
                    {
                        State = 1;
                    }
                    return true;
                case 1:
                    // Runs only after the yielded alert coroutine has completed, so the title
                    // scene loads once the alert is done.
                    UnitySceneManager.LoadScene(SceneName.Title, null, true);
                    break;
            }
            return false;
        }

        object IEnumerator.Current
        {
            get
            {
                return CurrentValue;
            }
        }

        object IEnumerator<object>.Current
        {
            get
            {
                return CurrentValue;
            }
        }

        public void Reset()
        {
            throw new NotSupportedException();
        }

        public void Dispose()
        {
            IsDisposed = true;
            State = -1;
        }
    }

    private sealed partial class ConfigLoadEnumerator : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal ObjectReader ConfigSource;
        internal object CurrentValue;
        internal bool IsDisposed;
        internal int State;

        /// <summary>
        /// Finishes on the first call: it sets State to -1 and returns false without yielding, so a
        /// coroutine built on it completes at once.
        /// </summary>
        public bool MoveNext()
        {
            State = -1;
            return false;
        }

        object IEnumerator.Current
        {
            get
            {
                return CurrentValue;
            }
        }

        object IEnumerator<object>.Current
        {
            get
            {
                return CurrentValue;
            }
        }

        public void Dispose()
        {
            IsDisposed = true;
            State = -1;
        }

        public void Reset()
        {
            throw new NotSupportedException();
        }
    }
}
