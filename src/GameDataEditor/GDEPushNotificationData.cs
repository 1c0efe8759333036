/*
 * Holds two string settings for one data entry, a OneSignal app ID and a Google project number.
 * They load in the same two stages as GDEBundleIDData: dictionary values first, then saved strings
 * under "<key>_<field name>". Each Reset_ method resets one field and re-reads it from the entry's
 * dictionary, while ResetAll resets both fields and reloads everything.
 */
using GameDataEditor;
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
	public class GDEPushNotificationData : IGDEData
	{
		public GDEPushNotificationData()
		{
			_key = string.Empty;
		}

		public GDEPushNotificationData(string key)
		{
			_key = key;
		}

		/// <summary>
		/// With a null dict only saved values are read. Otherwise both dictionary entries are
		/// copied before LoadFromSavedData runs, so a saved string takes precedence over the
		/// dictionary one.
		/// </summary>
		public override void LoadFromDict( string dataKey, Dictionary<string, object> dict )
		{
			_key = dataKey;
			if( dict == null )
				LoadFromSavedData( dataKey );
			else
			{
                dict.TryGetString( OneSignalAppIDKey, out _OneSignalAppID );
                dict.TryGetString( GoogleProjectNumberKey, out _GoogleProjectNumber );

				LoadFromSavedData( dataKey );
			}
		}

		/// <summary>
		/// For key "Push", the saved keys are "Push_OneSignalAppID" and "Push_GoogleProjectNumber".
		/// A missing saved value leaves the field unchanged.
		/// </summary>
		public override void LoadFromSavedData( string dataKey )
		{
			_key = dataKey;

            _OneSignalAppID = GDEDataManager.GetString(_key + "_" + OneSignalAppIDKey, _OneSignalAppID);
            _GoogleProjectNumber = GDEDataManager.GetString(_key + "_" + GoogleProjectNumberKey, _GoogleProjectNumber);

		}

        /// <summary>
        /// This name serves as both the dictionary key and the suffix of the saved key.
        /// </summary>
        private static string OneSignalAppIDKey = "OneSignalAppID";
        private string _OneSignalAppID;
        public string OneSignalAppID
        {
            get {
                return _OneSignalAppID;
            }
            private set {
                if( _OneSignalAppID != value )
                {
                    _OneSignalAppID = value;
                    
                }

            }
        }

        private static string GoogleProjectNumberKey = "GoogleProjectNumber";
        private string _GoogleProjectNumber;
        public string GoogleProjectNumber
        {
            get {
                return _GoogleProjectNumber;
            }
            private set {
                if( _GoogleProjectNumber != value )
                {
                    _GoogleProjectNumber = value;
                    
                }

            }
        }

		/// <summary>
		/// The reset happens before the dictionary is fetched, so the field reflects the state
		/// after the reset.
		/// </summary>
		public void Reset_OneSignalAppID()
		{
			GDEDataManager.ResetToDefault( _key, OneSignalAppIDKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
            dict.TryGetString( OneSignalAppIDKey, out _OneSignalAppID );

		}

		public void Reset_GoogleProjectNumber()
		{
			GDEDataManager.ResetToDefault( _key, GoogleProjectNumberKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
            dict.TryGetString( GoogleProjectNumberKey, out _GoogleProjectNumber );

		}


		/// <summary>
		/// After both resets, LoadFromDict reapplies the dictionary values and then any saved
		/// strings that GetString returns.
		/// </summary>
		public void ResetAll()
		{
            GDEDataManager.ResetToDefault(_key, OneSignalAppIDKey);
            GDEDataManager.ResetToDefault(_key, GoogleProjectNumberKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			LoadFromDict(_key, dict);
		}
	}
}
