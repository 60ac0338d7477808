/*
 * Turns a sequence of dialogue elements into display-ready frames, resolving localized text,
 * speaker names and portrait textures once at construction. NextFrame moves a cursor forward
 * through the frames, and PreviousFrame reads the frame just returned without moving the cursor.
 * Portrait textures are cached per key in _cameos, and Uninitialize releases them together with
 * the frames.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Motion.Tween;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using Lorrorio.AssetBundles;

namespace Lorrorio.SabersEdge
{
    public class DialogueFrame
    {
        public string Text;
        public Texture CharacterImage;
        public string CharacterName;
        public DialogueSide Side;
        /// <summary>
        /// True only on the final frame of a non-empty sequence.
        /// </summary>
        public bool IsLastFrame;

        public string TrackingId;
    }

    public class DialogueSequence
    {
        /// <summary>
        /// Cursor holding the index of the frame NextFrame returns next; it keeps growing past the
        /// end.
        /// </summary>
        int _currentFrame;

        List<DialogueFrame> _frames = new List<DialogueFrame>();
        /// <summary>
        /// Texture cache keyed by character name for resolved characters and by the element's
        /// character string otherwise, so each portrait loads once per sequence.
        /// </summary>
        Dictionary<string,Texture> _cameos = new Dictionary<string,Texture>();

        public DialogueSequence(IEnumerable<DialogueElement> dialogue, string dialogueName, DialogueType type)
        {
            int index = 0;
            foreach(DialogueElement element in dialogue)
            {
                Character character = DataManager.Instance.CharacterDatabase.GetCharacterById(element.Character);

                // Picks the speaker name key: the element's alternate key if present, else the
                // character's own name key, else a key built from the element's character string.
                // The chosen key is localized below.
                string characterName = element.CharacterAltNameLocId;
                if (string.IsNullOrEmpty(characterName))
                {
                    characterName = (character != null) ? character.Localization.Name : string.Format("Asset_Character_{0}_loc_name", element.Character);
                }

                // TrackingId joins the dialogue name, the first letter of the type's name and a
                // two-digit index starting at 01. For example, dialogue "Intro" with a type whose
                // name starts with S gives Intro-S01, then Intro-S02. The portrait comes from the
                // character's skin when the id resolves, otherwise from a texture named after the
                // element's character string.
                DialogueFrame frame = new DialogueFrame()
                {
                    Text = Lorrorio.Localization.Localization.GetString(element.LocalizationKey),
                    CharacterImage = character != null ? GetCharacterImage(character) : GetCharacterImage(element.Character), 
                    CharacterName = Lorrorio.Localization.Localization.GetString(characterName),
                    Side = element.Side,
                    TrackingId = string.Format("{0}-{1}{2:00}", dialogueName, type.ToString().Substring(0, 1), index += 1)
                };

                _frames.Add(frame);
            }

            // Guarded so an empty dialogue leaves no frames; NextFrame then returns null at once.
            if (_frames.Count > 0)
            {
                _frames[_frames.Count - 1].IsLastFrame = true;
            }
        }

        public DialogueFrame NextFrame
        {
            get
            {
                DialogueFrame returnFrame = null;
                if (_currentFrame < _frames.Count)
                {
                    returnFrame = _frames[_currentFrame];
                }
                // Advances even past the end, so every call after the last frame returns null.
                _currentFrame += 1;
                return returnFrame;
            }
        }

        public DialogueFrame PreviousFrame
        {
            get
            {
                DialogueFrame returnFrame = null;
                // This is the frame most recently returned by NextFrame. For example, after two
                // NextFrame calls the cursor is 2 and frame 1 is returned. It gives null before
                // any NextFrame call and once NextFrame has run past the end.
                int previousFrame = _currentFrame - 1;
                if (previousFrame >= 0 && previousFrame < _frames.Count)
                {
                    returnFrame = _frames[previousFrame];
                }
                return returnFrame;
            }
        }

        public void Uninitialize()
        {
            _frames.Clear();
            _cameos.Clear();

            // Clearing the lists first drops these references, so the unload call can release the
            // portrait textures if nothing else uses them. The cursor is not reset, so NextFrame
            // returns null afterwards.
            Resources.UnloadUnusedAssets();
        }

        private Texture GetCharacterImage(Character character)
        {
            if (!_cameos.ContainsKey(character.Name))
            {
                _cameos.Add(character.Name, ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Textures, 
                                                                                  character.Skin.GachaPortrait) as Texture);
            }

            return _cameos[character.Name];
        }

        private Texture GetCharacterImage(string path)
        {
            if (!_cameos.ContainsKey(path))
            {
                _cameos.Add(path, ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Textures, 
                    string.Format("Tex_Dialog_Portrait_{0}", path)) as Texture);
            }

            return _cameos[path];
        }
    }
}
