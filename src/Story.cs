/*
 * Data types for story scenes: nested int-keyed dictionaries of lines, each with voice, speaker,
 * face, text, icon, background and se fields.
 */
using System.Collections.Generic;
using UnityEngine;

public class Story {
  public class StorySetting {
    public Dictionary<int, Dictionary<int, StoryLineSetting>> storyData;
  }
  public class StoryLineSetting {
    public string voiceFileName;
    public string charaName;
    public string face;
    public string mainText;
    public string icon;
    public string background;
    public string se;
  }
}
