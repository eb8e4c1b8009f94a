using System;
using System.Collections.Generic;
using MelveNia.NicoVideo;

namespace WatchInfoExample
{
    /// <summary>
    /// Example of the library: gets the shared client from NicoApiClientFactory, asks for a
    /// video's watch info, then for the comments of its threads, and prints them.
    /// Usage: WatchInfoExample.exe [videoId] [messageServer]
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            string videoId = args.Length > 0 ? args[0] : "sm9";
            string messageServer = args.Length > 1 ? args[1] : "http://msg.nicovideo.jp/10/api/";
            // The cast throws InvalidCastException if the factory returns any other
            // IComMultiLineString-free client type than NicoApiClient.
            NicoApiClient client = (NicoApiClient)new NicoApiClientFactory().Create();

            WatchInfoResponse watch = client.WatchInfo(videoId);
            // When Error is set, Contents is not read and the exit code is 1.
            if (watch.Error != null)
            {
                Console.Error.WriteLine("{0}: {1}", videoId, watch.Error.Message);
                return 1;
            }
            WatchInfoContents info = watch.Contents;
            Console.WriteLine("Video:   {0} ({1})", info.VideoId, info.Title);
            Console.WriteLine("Thread:  {0}", info.ThreadId);
            Console.WriteLine("Length:  {0}", info.Length);
            Console.WriteLine("Views:   {0}, mylists: {1}", info.ViewCount, info.MylistCount);
            // The client asks with LocaleCode.Default, and the tags are filed under that locale.
            foreach (NicoTag tag in info.Tags[LocaleCode.Default])
                Console.WriteLine("Tag:     {0}{1}", tag.Name, tag.Locked ? " (locked)" : "");

            // Videos with an owner thread also ask for the Fork range, which is what fills
            // ForkThread for the "Owner" output below.
            GetCommentResponse comments = client.GetComment(info.VideoId, info.ThreadId, "", "", messageServer,
                info.IsOwnerThread ? NicoThreadType.Comment | NicoThreadType.Fork : NicoThreadType.Comment, -1000);
            if (comments.Error != null)
            {
                Console.Error.WriteLine("{0}: {1}", videoId, comments.Error.Message);
                return 1;
            }
            NicoThread thread = comments.Contents.Thread;
            Print("Comment", thread.CommentThread);
            Print("Owner", thread.ForkThread);
            return 0;
        }

        static void Print(string kind, NicoRange range)
        {
            foreach (KeyValuePair<int, NicoCommentEntry> pair in range.Comments)
            {
                NicoCommentEntry chat = pair.Value;
                // Position is in milliseconds, so 61000 prints 01:01. Minutes are not wrapped at
                // 60, and 3600000 prints 60:00.
                Console.WriteLine("{0,-7}  #{1} {2:D2}:{3:D2} {4}", kind, chat.No,
                    chat.Position / 60000, chat.Position % 60000 / 1000, chat.Comment);
            }
        }
    }
}
