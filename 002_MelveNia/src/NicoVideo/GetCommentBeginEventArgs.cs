/*
 * Carries the response and request contents at the start of a comment fetch. It lets a handler
 * fill the request's thread and server details from a saved video's file info.
 */
using MelveNia;
using MelveNia.Net;

namespace MelveNia.NicoVideo
{
    [System.Runtime.InteropServices.ComDefaultInterface(typeof(IGetCommentBeginEventArgs))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class GetCommentBeginEventArgs : AsyncHttpEventArgs<GetCommentResponse, GetCommentContents>, IGetCommentBeginEventArgs
    {
        /// <summary>
        /// A typed reference to the same contents object that is given to the base class, kept so
        /// that SetFileInfo can write the request's internal fields.
        /// </summary>
        private GetCommentRequest.InternalContents _contents;

        public GetCommentBeginEventArgs(GetCommentResponse response, GetCommentRequest.InternalContents contents) 
            : base(response, contents)
        {
            this._contents = contents;
        }

        public bool SetFileInfo(string fileName)
        {
            bool result = false;
            // When no file info exists for fileName, nothing is changed and false is returned.
            if (VideoFileInfo.ExistsFileInfo(fileName))
            {
                NicoFileInfo info = NicoFileInfo.GetInstance(fileName);
                _contents.ThreadId = info.ThreadId;
                _contents.OptionalId = info.OptionalId;
                _contents.NicoScriptId = info.NicoScriptId;
                _contents.MessageServer = info.MessageServer;
                _contents.IsCommunity = info.IsCommunityVideo;
                result = true;
            }
            return result;
        }
    }
}
