/*
 * Maps each messageCode to fixed user-facing text and shows it in an error dialog titled SelsaVo,
 * optionally ending the process afterwards. The constructor fills the table once and every lookup
 * indexes it directly, so a code added to the enum without a matching Add makes these calls throw
 * KeyNotFoundException.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SelsaVo
{
    public sealed class Message
    {
        public static readonly Message Instance = new Message();

        //messageText
        //added foreach new string
        private Dictionary<messageCode, string> messageTable;

        /// <summary>
        /// The last two codes carry the same text and differ only in the debug hint naming the
        /// source file that reported the failure.
        /// </summary>
        public enum messageCode { ValidRegistrationKey, InvalidRegistrationKey, ExpiredRegistrationKey, CouldNotFindDeskbarIcon, 
            NoWindowsMediaPlayerConnectionMediaPlayer, NoWindowsMediaPlayerConnectionInMediaFarm}


        /// <summary>
        /// Each code is added exactly once; Dictionary.Add throws ArgumentException on a duplicate
        /// key, so repeating a code here would make constructing Instance fail.
        /// </summary>
        public Message()
        {
            messageTable = new Dictionary<messageCode, string>();

            messageTable.Add(messageCode.ValidRegistrationKey, "Valid registration key found (Thanks for your support!)");
            messageTable.Add(messageCode.InvalidRegistrationKey, "Valid registration key not found :(");
            messageTable.Add(messageCode.ExpiredRegistrationKey, "The registration key has expired.\nBuy a new key at www.media-control.example");
            messageTable.Add(messageCode.CouldNotFindDeskbarIcon, "SelsaVo could not open the Deskbar icon.\nTry installing the newest version from www.media-control.example\n[Debug information: FormDeskBar.cs]\n");
            messageTable.Add(messageCode.NoWindowsMediaPlayerConnectionMediaPlayer, "SelsaVo could not connect to Windows Media Player.\nPlease check if Windows Media Player is installed?\n[Debug information: MediaPlayer.cs]\n");
            messageTable.Add(messageCode.NoWindowsMediaPlayerConnectionInMediaFarm, "SelsaVo could not connect to Windows Media Player.\nPlease check if Windows Media Player is installed?\n[Debug information: MediaFarm.cs]\n");
            
        }

        public string MessageText(messageCode code)
        {
            return messageTable[code];
        }

        public void MessageBox(messageCode code)
        {
            System.Windows.Forms.MessageBox.Show(messageTable[code], "SelsaVo", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Show blocks until the user presses OK, so the process exits with code 20 only after the
        /// dialog has been dismissed.
        /// </summary>
        public void MessageBoxAndExit(messageCode code)
        {
            System.Windows.Forms.MessageBox.Show(messageTable[code], "SelsaVo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            Environment.Exit(20);
        }


    }


}
