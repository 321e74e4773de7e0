/*
 * Supplies the English text for the program's messages, captions and labels by overriding the
 * string properties of _GLE. Every getter returns a fixed literal, and the class keeps no state,
 * so each call gives the same value. Code that holds a _GLE reference to an instance of this class
 * gets these strings through virtual dispatch, which lets the displayed language be chosen by
 * picking which subclass is created.
 */
using System;
using System.Collections.Generic;

namespace LANTAVO.Main
{
    /// <summary>
    /// Only this class's English texts are defined here; any member of _GLE that is not overridden
    /// keeps whatever _GLE itself defines.
    /// </summary>
    public class _GLE_EN:_GLE
    {
        /// <summary>
        /// This property has no override keyword, so it is not reached through virtual dispatch on
        /// a _GLE reference. A caller must hold the object as _GLE_EN to read this language name.
        /// </summary>
        public string            name
        {
            get{
                return "English";
              }
        }
        /// <summary>
        /// Because the overrides are internal, only code in the same assembly can read these
        /// strings.
        /// </summary>
        internal override string  FileNotExist
        {
            get{
                 return "File not existed" ;
              }
        }
        internal override string  Warning
        {
            get{
                 return "WANRNING" ;
              }
        }
        internal override string  AddFiles
        {
            get{
                 return "ADD Files ..." ;
              }
        }
        internal override string  RegardingDocument
        {
            get{
                 return "Regarding document." ;
              }
        }
        internal override string  NoProjectSelected
        {
            get{
                 return "No project selected." ;
              }
        }
        internal override string  MetrajFilesList
        {
            get{
                 return "Metraj Files List." ;
              }
        }
        internal override string  Activated
        {
            get{
                 return "LANTAVO Activated..." ;
              }
        }
        internal override string  DeleteFile
        {
            get{
                 return "Delete file ..." ;
              }
        }
        /// <summary>
        /// The leading space lets callers append this text straight after another word or name
        /// without adding a separator.
        /// </summary>
        internal override string  ForActiveDocuments
        {
            get{
                 return " for Active Documents." ;
              }
        }
        internal override string  SelectProjectFirst
        {
            get{
                 return "Please select project first!";
              }
        }
        internal override string  Project
        {
            get{
        
                return "Project";
                }
        }
        internal override string  MetrajFileLoaded
        {
            get{
                 return "Metraj file loaded seccessfully." ;
              }
        }
        internal override string  ManualMovement
        {
            get{
                return "Mannual Movement";
                }
        }
        /// <summary>
        /// Returns exactly the same text as ForActiveDocuments, leading space included, so either
        /// property can be used wherever that suffix is needed.
        /// </summary>
        internal override string  ForActiveDocumentsAlt
        {
            get{
                return " for Active Documents.";
           }
        }
        internal override string  NetworkFailed
        {
            get{
                 return "Network Communication Failed.";
              }
        }
        internal override string  Metraj
        {
            get{
                 return "Metraj";
              }
        }
        internal override string  Tools
        {
             get
            {
                return "Tools";
            }
        }
        internal override string  Author
        {
             get
            {
                return "By Darius Keller";
            }
        }
        internal override string  Version
        {
                get
            {
                return "42.09";
            }
        }
        /// <summary>
        /// This is the one value in this class written in Persian script rather than English, so it
        /// renders right-to-left wherever it is shown.
        /// </summary>
        internal override string  AutoUpdateNote
        {
            get{
                return "هر هشت ساعت یک بار به صورت اتوماتیک صورت میگیرد";
              }
        }
        internal override string  Licence
        {
            get{
                return "Licence";
              }
        }
        /// <summary>
        /// The embedded newline splits the message into two lines when a message box or label
        /// displays it.
        /// </summary>
        internal override string  FrameNotInserted
        {
            get{
                return "FRAME is not inserted.\nPlease insert it before";
               }
        }
        internal override string  SavedSuccessfully
        {
            get{
                return "Saved successfully";
              }
        }
        internal override string  Export
        {
             get
            {
                return "Export";
            }
        }
        internal override string  BeamCountEditor
        {
             get
            {
                return "Beam Count Editor";
            }
        }
        internal override string  AsBuilt
        {
             get
            {
                return "As-Built";
            }
        }
        internal override string  Janbaran
        {
                get
            {
                return "Janbaran";
            }
        }
        internal override string  SelectProject
        {
              get
            {
                return "Select Project ...";
            }
        }
        internal override string  TechnicalServices
        {
             get
            {
                return "Khadamat Fanni Mohandesi";
            }
        }
        internal override string  RegisterSuccessfully
        {
             get
            {
                return "Register successfully";
            }
        }
        internal override string  Deghat
        {
             get
            {
                return "Deghat" ;
            }
        }
        internal override string  Austria
        {
            get{
                return "Austria";
              }
        }
        internal override string  PathNotExist
        {
             get
            {
                return "Path does not exist";
            }
        }
        /// <summary>
        /// The last override here; adding a new message means adding an abstract or virtual member
        /// to _GLE and a matching override in each language subclass.
        /// </summary>
        internal override string  Debit
        {
             get
            {
                return "Debit";
            }
        }
    }
}
