using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    /// <summary>
    /// リクエスト処理中の状態遷移の情報を表します。
    /// </summary>
    [ComVisible(false)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class RequestTraceEventArgs : EventArgs
    {
        /// <summary>
        /// Readonly, so the values a handler sees cannot change after the event is raised.
        /// </summary>
        private readonly AsyncWebRequest _request;
        private readonly AsyncWebResponse _response;
        private readonly TraceState _state;

        /// <summary>
        /// Stored as given without checks; response is expected to be null for states other than
        /// Receive.
        /// </summary>
        public RequestTraceEventArgs(AsyncWebRequest request, AsyncWebResponse response, TraceState state)
        {
            _request = request;
            _response = response;
            _state = state;
        }

        /// <summary>
        /// 状態が遷移したリクエストを取得します。
        /// </summary>
        public AsyncWebRequest Request { get { return _request; } }
        /// <summary>
        /// 受信したレスポンスを取得します。TraceState.Receive 以外では null です。
        /// </summary>
        public AsyncWebResponse Response { get { return _response; } }
        /// <summary>
        /// 遷移した状態を取得します。
        /// </summary>
        public TraceState State { get { return _state; } }
    }
}
