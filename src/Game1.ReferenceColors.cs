/*
 * Looks up colour presets for characters and palettes, turns character-select menu choices into
 * actor numbers and display names, and moves zone menu entries toward their laid-out positions.
 * GetCharacterReferenceColor3 is keyed by a palette number alone. GetCharacterReferenceColor1 and
 * GetCharacterReferenceColor2 read the shared static actors collection by index, switch on
 * actorType, and in some groups go on to colorPal or subType; unmatched inputs get a fixed
 * fallback struct. SelectCharacter reads each active player's menu column and the colour that
 * SetPlayerColor stored, so SetPlayerColor has to run first for a chosen colour to reach
 * ChangeCharacter. UpdateZones lays out Zones around the static zoneIndex and eases each zone part
 * of the way toward its slot on every call, and ResetSubZones moves every sub-zone to ±2000.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Aces_Wild_Proto
{
    public partial class Game1 : Game
    {
        /// <summary>
        /// Flat lookup from a palette number to an HSLStruct that never touches actors, so it works
        /// for any palette number, including one not tied to an actor. It returns a fresh struct on
        /// every call. Matching is by value, so the out-of-order labels (46–51 come before 10, and
        /// 66 follows 55) make no difference. Inputs 56 to 65, above 91 or below 0 reach the
        /// default.
        /// </summary>
        static HSLStruct GetCharacterReferenceColor3(int _colorPal)
        {
            // Example: _colorPal 3 gives base Color(54, 81, 108) and the four trailing numbers
            // .19, 174, 2.59, 1.56, passed unchanged to HSLStruct. Several labels give identical
            // arguments (22, 48 and 51 are one example), so two palette numbers can yield equal
            // structs.
            switch (_colorPal)
            {
                // Palettes 0 through 9 and 77 through 81 all use base Color(54, 81, 108); only the
                // four trailing numbers tell them apart.
                case 0:
                    return new HSLStruct(new Color(54, 81, 108), .1f, 0, 1, 1);
                case 1: //Yellow
                    return new HSLStruct(new Color(54, 81, 108), .234f, 199f, 3.68f, 1.22f);
                case 2: //Orange
                    return new HSLStruct(new Color(54, 81, 108), .2f, 75, 2f, 1.09f);
                case 3: //Red
                    return new HSLStruct(new Color(54, 81, 108), .19f, 174, 2.59f, 1.56f);
                case 4: //Orange Gray
                    return new HSLStruct(new Color(54, 81, 108), .229f, 259f, 1.96f, 1.03f);
                case 5: //White
                    return new HSLStruct(new Color(54, 81, 108), .25f, 0, 0, 1.22f);
                case 6: //classic
                    return new HSLStruct(new Color(54, 81, 108), .2f, -120, 1, 1);
                case 7: //classic
                    return new HSLStruct(new Color(54, 81, 108), .2f, -180, 1, 1);
                case 8: //ACC
                    return new HSLStruct(new Color(54, 81, 108), .2f, 160, 2, 2);
                case 9: //White
                    return new HSLStruct(new Color(54, 81, 108), .2f, 60, 1, 1);
                // Palettes 46 to 51 and 82 to 86 all use base Color(64, 104, 136).
                case 47: //??? to yellow
                    return new HSLStruct(new Color(64, 104, 136), .214f, 130, 2.019f, 1.44f);
                case 46: //??? to red
                    return new HSLStruct(new Color(64, 104, 136), .115f, 164, 1.659f, 1.25f);
                case 48: //K9 Red
                    return new HSLStruct(new Color(64, 104, 136), .2f, 300, 1, 1);
                case 49: //K9 White
                    return new HSLStruct(new Color(64, 104, 136), .2f, 350, .5f, 1);
                case 50: //K9 Orange
                    return new HSLStruct(new Color(64, 104, 136), .25f, 182, 2.02f, 1.5f);
                case 51: //K9 Red October
                    return new HSLStruct(new Color(64, 104, 136), .2f, 300, 1, 1);
                case 10: //Cameraman
                    return new HSLStruct(new Color(128, 128, 128), 10, -32, 1.5f, 1);
                case 11: //Hollywood 02
                    return new HSLStruct(new Color(225, 152, 103), .5f, 20, 3.3f, .77f);
                case 12: //Series Starler
                    return new HSLStruct(new Color(225, 152, 103), 1, -94, 1, 1.2f);
                case 13: //FBI Matthart
                    return new HSLStruct(new Color(157, 105, 72), .75f, 180, 3, .75f);
                case 14: //Secret Agent
                    return new HSLStruct(new Color(225, 152, 103), .3f, 110, 1.5f, .95f);
                case 15: //Charter Class
                    return new HSLStruct(new Color(225, 152, 103), .3f, 0, 1, 1);
                case 16: //High School
                    return new HSLStruct(new Color(225, 152, 103), .5f, 168, 1, 1);
                case 17: //Kane
                    return new HSLStruct(new Color(225, 152, 103), .5f, -158, .2f, 1.3f);
                case 18: //Jet Set
                    return new HSLStruct(new Color(225, 152, 103), .3f, 345, 1.5f, .95f);
                case 19: //Anamorphic
                    return new HSLStruct(new Color(153, 134, 117), .5f, 270, .95f, .95f);
                case 20: //Race Paint
                    return new HSLStruct(new Color(153, 134, 117), 1.05f, 161.5f, 4.72f, .88f);
                case 21: //Brave Magazine
                    return new HSLStruct(new Color(153, 134, 117), 3, -169, .8f, 1.2f);
                case 22: //Cheerleader
                    return new HSLStruct(new Color(64, 104, 136), .2f, 300, 1, 1);
                case 23: //Accountant
                    return new HSLStruct(new Color(64, 104, 136), .3f, 110, .75f, .65f);
                case 24: //Show Time
                    return new HSLStruct(new Color(226, 207, 129), 1, 0, 1, 1);
                case 25: //Version 1
                    return new HSLStruct(new Color(127, 101, 81), .22f, 0, 1, 1);
                case 26: //Version 2
                    return new HSLStruct(new Color(127, 101, 81), .26f, 59, 3.5f, 1);
                case 27: //Origin
                    return new HSLStruct(new Color(111, 126, 129), .2f, 90, 1, 1);
                case 28: //Running Verdict
                    return new HSLStruct(new Color(0, 191, 243), 5, 160, .35f, 1);
                case 29: //The Real Deal
                    return new HSLStruct(new Color(237, 176, 110), 6, 30, 1, 1);
                case 30: //Chart Topper
                    return new HSLStruct(new Color(237, 176, 110), 0, 0, 1, 1);
                case 31: //Bland Chainsaw
                    return new HSLStruct(new Color(153, 33, 1), .3f, 140, .2f, 1);
                case 32: //Loose Cutter
                    return new HSLStruct(new Color(153, 33, 1), .3f, -71, .2f, .8f);
                case 33: //Run Shadow
                    return new HSLStruct(new Color(153, 33, 1), .2f, 0, 1, 1);
                case 34: //Squeaky
                    return new HSLStruct(new Color(73, 50, 69), .1f, 40, 1, 1);
                case 35: //Secret Agent
                    return new HSLStruct(new Color(109, 117, 55), .4f, 40, .3f, .45f);
                case 36: //First Recipe Cut
                    return new HSLStruct(new Color(111, 126, 129), .2f, 80, 1.05f, 1);
                case 37: //Gross Clean Out
                    return new HSLStruct(new Color(111, 126, 129), .2f, 180, 1.05f, .75f);
                case 38: //Gina Original
                    return new HSLStruct(new Color(76, 76, 77), .2f, 0, 1, 1);
                case 39: //Bind & Bear It
                    return new HSLStruct(new Color(135, 124, 91), 0, 0, 1, 1);
                case 40: //Itsy Bitsy
                    return new HSLStruct(new Color(238, 197, 151), 5, 120, .8f, .6f);
                case 41: //Sarge
                    return new HSLStruct(new Color(69, 69, 69), .2f, 0, 1, 1);
                case 42: //Kelp Ranger
                    return new HSLStruct(new Color(119, 99, 56), .2f, 90, 1, 1);
                case 43: //Burnout
                    return new HSLStruct(new Color(128, 128, 128), 10, 25, 1.5f, 1);
                case 44: //White
                    return new HSLStruct(new Color(255, 255, 255), 0, 0, 1, 1);
                case 45: //Origin
                    return new HSLStruct(new Color(64, 104, 136), .2f, 150, .25f, 1);
                case 52: //Origin2
                    return new HSLStruct(new Color(128, 128, 128), 10, -162, 1.5f, 1);
                case 53: //Viking
                    return new HSLStruct(new Color(225, 152, 103), .5f, 120, .25f, 1);
                case 54: //Amazon
                    return new HSLStruct(new Color(225, 152, 103), .5f, 20, 3.3f, .77f);
                case 55: //Focus
                    return new HSLStruct(new Color(225, 152, 103), .35f, 200, 1.5f, .95f);
                case 66: //Tip
                    return new HSLStruct(new Color(111, 42, 46), .2f, 170, .95f, 1);
                case 67: //Skeleton
                    return new HSLStruct(new Color(111, 42, 46), .2f, -35, 1.3f, 1.3f);
                case 68: //Tuxie
                    return new HSLStruct(new Color(111, 42, 46), .13f, 50, .5f, 1.5f);
                case 69: //Yellow
                    return new HSLStruct(new Color(238, 197, 151), 5, 190, .875f, .75f);
                case 70: //Hot Wheels
                    return new HSLStruct(new Color(153, 134, 117), .2f, 15, 6, 1);
                case 71: //Mascot
                    return new HSLStruct(new Color(225, 152, 103), .5f, 160, 1.2f, 1);
                case 72: //Background White
                    return new HSLStruct(new Color(225, 152, 103), .2f, 70, .1f, 1.5f);
                case 73: //Version 1
                    return new HSLStruct(new Color(127, 101, 81), 1, 120, .25f, 1.1f);
                case 74: //Version 2
                    return new HSLStruct(new Color(127, 101, 81), 5, 180, 1.2f, 1.2f);
                case 75: //Faces
                    return new HSLStruct(new Color(153, 33, 1), .2f, -42, 1, 1.2f);
                case 76: //Origin
                    return new HSLStruct(new Color(153, 134, 117), 5, 0, 0, 1);
                case 77: //Tan
                    return new HSLStruct(new Color(54, 81, 108), .17f, 22.5f, 2.349f, 1.32f);
                case 78: //Teal
                    return new HSLStruct(new Color(54, 81, 108), .17f, 254, .56f, 1.12f);
                case 79: //Olive
                    return new HSLStruct(new Color(54, 81, 108), .35f, 174, .48f, .65f);
                case 80: //Rust
                    return new HSLStruct(new Color(54, 81, 108), .25f, 127, 2.02f, 1.5f);
                case 81: //Maroon
                    return new HSLStruct(new Color(54, 81, 108), .2f, 161, 1.989f, 1.859f);
                case 82: //???
                    return new HSLStruct(new Color(64, 104, 136), .2f, 15.5f, 2.16f, 1.24f);
                case 83: //???
                    return new HSLStruct(new Color(64, 104, 136), .25f, 155, 2, 1.75f);
                case 84: //???
                    return new HSLStruct(new Color(64, 104, 136), .2f, 200, 1, 1.9f);
                case 85: //???
                    return new HSLStruct(new Color(64, 104, 136), .49f, 209.5f, 1.309f, 1.03f);
                case 86: //???
                    return new HSLStruct(new Color(64, 104, 136), .25f, 182, 2.02f, 1.5f);
                case 87: //White
                    return new HSLStruct(new Color(225, 152, 103), .2f, 50, 1, 1);
                case 88: //Purple
                    return new HSLStruct(new Color(225, 152, 103), 2, 0, 0, .25f);
                case 89: //??? 1
                    return new HSLStruct(new Color(225, 152, 103), .2f, 130, 1, 1);
                case 90: //??? 2
                    return new HSLStruct(new Color(225, 152, 103), .2f, 180, 1, 1);
                case 91: //??? 3
                    return new HSLStruct(new Color(225, 152, 103), .2f, 210, 1, 1);
                // The fallback here is gray (128, 128, 128) with 0, 0, 1, 1.
                // GetCharacterReferenceColor1 and GetCharacterReferenceColor2 fall back to white
                // instead, so callers can tell which lookup produced a default.
                default:
                    return new HSLStruct(new Color(128, 128, 128), 0, 0, 1, 1);
            }
        }

        /// <summary>
        /// Two-level lookup. _actor must be a valid index into actors, because actorType is read
        /// before any case is chosen. actorType picks a group. Within a group, colorPal or subType
        /// picks the entry: actor types 7 and 75 use subType, and the other groups use colorPal.
        /// Groups 0, 25, 40 and 55 have inner defaults, so they always return from inside the
        /// switch. Groups 1, 2, 7, 28 and 75 break out when the inner value is unmatched and end
        /// with the white struct at the bottom. Any actorType not listed goes straight to that
        /// fallback.
        /// </summary>
        static HSLStruct GetCharacterReferenceColor1(int _actor)
        {
            switch (actors[_actor].actorType)
            {
                case 0: //Player
                // Any colorPal outside 0–8, negative values included, takes the inner default. For
                // example, colorPal 12 gives Color(54, 81, 108) with .2, 60, 1, 1.
                switch (actors[_actor].colorPal)
                {
                    case 0: //Classic
                        return new HSLStruct(new Color(54, 81, 108), .1f, 0, 1, 1);
                    case 1: //Yellow
                        return new HSLStruct(new Color(54, 81, 108), .2f, 220, 1, 1);
                    case 2: //Orange
                        return new HSLStruct(new Color(54, 81, 108), .2f, 120, 2, 1);
                    case 3: //Red
                        return new HSLStruct(new Color(54, 81, 108), .3f, 140, 4, 1);
                    case 4: //Orange Gray
                        return new HSLStruct(new Color(54, 81, 108), .35f, -10, .25f, .7f);
                    case 5: //White
                        return new HSLStruct(new Color(54, 81, 108), .2f, -60, 1, 1);
                    case 6: //classic
                        return new HSLStruct(new Color(54, 81, 108), .2f, -120, 1, 1);
                    case 7: //classic
                        return new HSLStruct(new Color(54, 81, 108), .2f, -180, 1, 1);
                    case 8: //ACC
                        return new HSLStruct(new Color(54, 81, 108), .2f, 160, 2, 2);
                    default: //White
                        return new HSLStruct(new Color(54, 81, 108), .2f, 60, 1, 1);
                }

                // Only colorPal 0 to 11 match here. Any other value leaves the inner switch and
                // reaches the break below.
                case 1: //Ace
                    switch (actors[_actor].colorPal)
                {
                    case 0: //Cameraman
                        return new HSLStruct(new Color(128, 128, 128), 10, -32, 1.5f, 1);
                    case 1: //Hollywood 02
                        return new HSLStruct(new Color(225, 152, 103), .5f, 20, 3.3f, .77f);
                    case 2: //Series Starler
                        return new HSLStruct(new Color(225, 152, 103), 1, -94, 1, 1.2f);
                    case 3: //FBI Matthart
                        return new HSLStruct(new Color(225, 152, 103), 2, 180, 3, .5f);
                    case 4: //Secret Agent
                        return new HSLStruct(new Color(225, 152, 103), .3f, 110, 1.5f, .95f);
                    case 5: //Charter Class
                        return new HSLStruct(new Color(225, 152, 103), .3f, 0, 1, 1);
                    case 6: //High School
                        return new HSLStruct(new Color(225, 152, 103), .5f, 168, 1, 1);
                    case 7: //Kane
                        return new HSLStruct(new Color(225, 152, 103), .5f, -158, .2f, 1.3f);
                    case 8: //Jet Set
                        return new HSLStruct(new Color(225, 152, 103), .3f, 345, 1.5f, .95f);
                    case 9: //Anamorphic
                        return new HSLStruct(new Color(153, 134, 117), .5f, 270, .95f, .95f);
                    case 10: //Race Paint
                        return new HSLStruct(new Color(153, 134, 117), 1.05f, 161.5f, 4.72f, .88f);
                    case 11: //Brave Magazine
                        return new HSLStruct(new Color(153, 134, 117), 3, -169, .8f, 1.2f);
                }
                // C# forbids falling into the next case label, so this break is required; it sends
                // unmatched palettes to the white fallback at the end of the method.
                break;

                // colorPal 0 is not listed for this group, so it gives the white fallback, as does
                // any value other than 1 or 2.
                case 2: //Genesis
                    switch (actors[_actor].colorPal)
                {
                    case 1: //Cheerleader
                        return new HSLStruct(new Color(64, 104, 136), .2f, 180, 1, 1);
                    case 2: //Accountant
                        return new HSLStruct(new Color(64, 104, 136), .2f, 90, 1, 1);
                }
                break;

                // Single-entry groups like this one ignore both colorPal and subType, so every
                // actor of this type gets the same struct.
                case 6: //Ray Duncan
                    return new HSLStruct(new Color(226, 207, 129), 1, 0, 1, 1);

                // This group branches on subType, not colorPal: subType 0 and 1 have entries, and
                // anything else breaks to the fallback.
                case 7: //Constance
                    switch (actors[_actor].subType)
                {
                    case 0: //Version 1
                        return new HSLStruct(new Color(127, 101, 81), .22f, 0, 1, 1);
                    case 1: //Version 2
                        return new HSLStruct(new Color(127, 101, 81), .26f, 59, 3.5f, 1);
                }
                break;

                case 17: //Ariel
                    return new HSLStruct(new Color(111, 126, 129), .2f, 90, 1, 1);

                // colorPal 0, 3 or any other value outside 1–2 takes the inner default, so this
                // group never reaches the fallback.
                case 25: //Duke
                    switch (actors[_actor].colorPal)
                {
                    case 1: //Running Verdict
                        return new HSLStruct(new Color(0, 191, 243), 5, 160, .35f, 1);
                    case 2: //The Real Deal
                        return new HSLStruct(new Color(237, 176, 110), 6, 30, 1, 1);
                    default: //Chart Topper
                        return new HSLStruct(new Color(237, 176, 110), 0, 0, 1, 1);
                }

                // Only colorPal 0 and 1 match. Other values break to the white fallback.
                case 28: //Grand Dragon Spiritos
                switch (actors[_actor].colorPal)
                {
                    case 0: //Bland Chainsaw
                        return new HSLStruct(new Color(153, 33, 1), .3f, 140, .2f, 1);
                    case 1: //Loose Cutter
                        return new HSLStruct(new Color(153, 33, 1), .3f, -71, .2f, .8f);
                }
                break;

                case 29: //Running Shadow
                    return new HSLStruct(new Color(153, 33, 1), .2f, 0, 1, 1);

                case 30: //Mother Geisha
                    return new HSLStruct(new Color(73, 50, 69), .1f, 40, 1, 1);

                case 38: //Baby Ocelot
                    return new HSLStruct(new Color(109, 117, 55), .4f, 40, .3f, .45f);

                // colorPal 1 gets one entry and every other value gets the default, so this group
                // always returns from inside the switch.
                case 40: //Grandmaster
                switch (actors[_actor].colorPal)
                {
                    case 1: //Gross Clean Out
                        return new HSLStruct(new Color(111, 126, 129), .2f, 80, 1.05f, 1);
                    default: //First Recipe Cut
                        return new HSLStruct(new Color(111, 126, 129), .2f, 0, 1, 1);
                }

                case 41: //Gina Jones
                    return new HSLStruct(new Color(76, 76, 77), .2f, 0, 1, 1);

                case 49: //Sarge
                    return new HSLStruct(new Color(135, 124, 91), 0, 0, 1, 1);

                // colorPal 1 picks the first entry and every other value the default, so this
                // group always returns inside the switch.
                case 55: //Russell Stover
                    switch (actors[_actor].colorPal)
                {
                    case 1: //Itsy Bitsy
                        return new HSLStruct(new Color(238, 197, 151), 5, 120, .8f, .6f);
                    default: //Sarge
                        return new HSLStruct(new Color(69, 69, 69), .2f, 0, 1, 1);
                }

                case 59: //Viv
                    return new HSLStruct(new Color(119, 99, 56), .2f, 90, 1, 1);

                // Only subType 1 has an entry. Every other subType breaks to the white fallback.
                case 75: //Fink
                    switch (actors[_actor].subType)
                {
                    case 1: //Burnout
                        return new HSLStruct(new Color(128, 128, 128), 10, 25, 1.5f, 1);
                }
                break;
            }
            // Shared fallback for unknown actor types and for unmatched inner values in groups
            // that have no inner default: white, with 0, 0, 1, 1.
            return new HSLStruct(new Color(255, 255, 255), 0, 0, 1, 1);
        }
        /// <summary>
        /// Switches on _type and then on the static paletteIndex. Every matched pair returns the
        /// same Color(54, 81, 108). So the result is that colour when _type is 0, 1, 2, 6 or 7 and
        /// paletteIndex is 0 or 1, and gray (128, 128, 128) otherwise. For example, _type 6 with
        /// paletteIndex 2 breaks out and gives gray.
        /// </summary>
        static Color GetReferenceColor(int _type)
        {
            switch (_type)
            {
                case 0: //Ace
                    switch (paletteIndex)
                    {
                        case 0: //Classic
                            return new Color(54, 81, 108);
                        case 1: //B&W
                            return new Color(54, 81, 108);
                    }
                    // Each break falls through to the gray return below, which serves both unknown
                    // types and unknown palette indexes.
                    break;

                case 1: //Gene
                    switch (paletteIndex)
                    {
                        case 0: //Classic
                            return new Color(54, 81, 108);
                        case 1: //B&W
                            return new Color(54, 81, 108);
                    }
                    break;

                case 2: //Eagle
                    switch (paletteIndex)
                    {
                        case 0: //Classic
                            return new Color(54, 81, 108);
                        case 1: //B&W
                            return new Color(54, 81, 108);
                    }
                    break;

                case 6: //Ray
                    switch (paletteIndex)
                    {
                        case 0: //Classic
                            return new Color(54, 81, 108);
                        case 1: //B&W
                            return new Color(54, 81, 108);
                    }
                    break;

                case 7: //Constance
                    switch (paletteIndex)
                    {
                        case 0: //Classic
                            return new Color(54, 81, 108);
                        case 1: //B&W
                            return new Color(54, 81, 108);
                    }
                    break;
            }
            return new Color(128, 128, 128);
        }
        /// <summary>
        /// Like GetCharacterReferenceColor1, but keyed mostly on actorType alone, with colorPal
        /// never read. Only actor types 1 and 28 look further, at subType. _actor must index a
        /// valid entry of actors, and unmatched cases return the white struct at the end.
        /// </summary>
        static HSLStruct GetCharacterReferenceColor2(int _actor)
        {
            switch(actors[_actor].actorType)
            {
                case 0: //Ace
                    return new HSLStruct(new Color(54, 81, 108), .2f, 90, 1, 1);
                case 1: //Gene
                    // Only subType 0, 4 and 5 match. Subtypes 1 to 3 and any others break to the
                    // white fallback.
                    switch (actors[_actor].subType)
                    {
                        case 0: //Code Red
                            return new HSLStruct(new Color(95, 90, 86), .3f, 110, 1.5f, 1);
                        case 4: //Jet Set
                            return new HSLStruct(new Color(225, 152, 103), .3f, 345, 1.5f, .95f);
                        case 5: //Anamorphic
                            return new HSLStruct(new Color(95, 90, 86), .5f, 270, .95f, .95f);
                    }
                    break;

                case 2: //Held
                    return new HSLStruct(new Color(64, 104, 136), .2f, 90, 1, 1);

                case 6: //Ray
                    return new HSLStruct(new Color(226, 207, 129), 1, 90, 1, 1);

                case 7: //Constance
                    return new HSLStruct(new Color(127, 101, 81), .22f, -70, 1, 1); //Version 1/2

                case 17: //Ariel
                    return new HSLStruct(new Color(111, 126, 129), .2f, 90, 1, 1);

                case 25: //Duke
                    return new HSLStruct(new Color(237, 176, 110), .2f, 90, 1, 1);

                case 28: //Grand Dragon Spiritos
                // Only subType 0 matches. Other subtypes break to the fallback.
                switch (actors[_actor].subType)
                {
                    case 0: //Bland Chainsaw
                        return new HSLStruct(new Color(153, 33, 1), .35f, 140, .2f, 1);
                }
                break;

                case 29: //Running Shadow
                    return new HSLStruct(new Color(153, 33, 1), .2f, 90, 1, 1);

                case 30: //Mother Geisha
                    return new HSLStruct(new Color(73, 50, 69), .2f, 90, 1, 1);

                case 38: //Baby Ocelot
                    return new HSLStruct(new Color(109, 117, 55), .2f, 40, .3f, .4f);

                case 40: //Grandmaster
                    return new HSLStruct(new Color(111, 126, 129), .2f, 0, 1, 1);

                case 41: //Gina Jones
                    return new HSLStruct(new Color(76, 76, 77), .2f, 90, 1, 1);

                case 49: //Sarge
                    return new HSLStruct(new Color(135, 124, 91), 0, 0, 1, 1);

                case 55: //Russell Stover
                    return new HSLStruct(new Color(69, 69, 69), .2f, 90, 1, 1);

                case 59: //Viv
                    return new HSLStruct(new Color(119, 99, 56), .2f, 90, 1, 1);
            }
            // Same white fallback as GetCharacterReferenceColor1, with 0, 0, 1, 1.
            return new HSLStruct(new Color(255, 255, 255), 0, 0, 1, 1);
        }

        /// <summary>
        /// Converts a character-select menu column into an actorType value. _player is not read, so
        /// every player shares the same layout. For example, column 4 gives 25, and an unlisted
        /// column gives 0.
        /// </summary>
        public static int GetCharacterSelect(int _player, int _index)
        {
            // Column 1 yields 2 and column 2 yields 1, so column order is not the numeric order of
            // the actorType values returned. Negative columns also reach the default of 0.
            switch(_index)
            {
                case 0: //Ace
                    return 0;
                case 1: //Genesis
                    return 2;
                case 2: //Ray
                    return 1;
                case 3: //Viv
                    return 59;
                case 4: //Duke
                    return 25;
                case 5: //Sarge
                    return 49;
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Wraps a menu index into 0–2 for single-step moves: -1 becomes 2 and 3 becomes 0. Larger
        /// jumps are clamped rather than wrapped modulo 3, so -5 also gives 2 and 7 gives 0.
        /// </summary>
        public static int GetCharaSelectIndex(int _index)
        {
            if(_index < 0)
            {
                return 2;
            }
            if (_index > 2)
            {
                return 0;
            }
            return _index;
        }

        /// <summary>
        /// Always returns the origin (0, 0); it reads no state.
        /// </summary>
        public static Vector2 GetCameraCenter()
        {
            return new Vector2(0, 0);
        }
        /// <summary>
        /// The result depends on the static gameMode as well as _index. Mode 0 gives full names and
        /// mode 1 gives short ones. In mode 0, index 1 gives "Gene Drift" and index 2 gives "Eagle
        /// Morris"; in mode 1, index 2 gives "Gene" and index 1 gives "Eagle". Example: gameMode 1
        /// with _index 25 gives "Cha Cha". Any other gameMode, or an index not listed, gives
        /// "Unknown".
        /// </summary>
        public static string GetCharacterName(int _index)
        {
            switch (gameMode)
            {
                case 0: //Story
                    switch (_index)
                    {
                        case 0:
                            return "Ace Wilder";
                        case 1:
                            return "Gene Drift";
                        case 2:
                            return "Eagle Morris";
                        case 59:
                            return "Birdie";
                        case 17:
                            return "Herman";
                        case 25:
                            return "Cha Cha";
                    }
                    // The break sends an unlisted index to the "Unknown" return rather than into
                    // the next gameMode case.
                    break;

                case 1: //Battle
                    switch (_index)
                    {
                        case 0:
                            return "Ace";
                        case 2:
                            return "Gene";
                        case 1:
                            return "Eagle";
                        case 59:
                            return "Birdie";
                        case 17:
                            return "Herman";
                        case 25:
                            return "Cha Cha";
                    }
                    break;
            }
            return "Unknown";
        }
        /// <summary>
        /// Stores _y as the player's colorIndex and stores as color the value from
        /// GetCharaArtColorIndex(_x, _y). _p must be a valid index into Players. SelectCharacter
        /// later reads this color, so this call has to come before it for the choice to take
        /// effect.
        /// </summary>
        public static void SetPlayerColor(int _p, int _x, int _y)
        {
            Players[_p].colorIndex = _y;
            Players[_p].color = GetCharaArtColorIndex(_x, _y);
        }
        /// <summary>
        /// Skips inactive players. For each active one, it converts the menu column
        /// currentMenu.indexX into an actorType with GetCharacterSelect. It then passes that
        /// actorType, the player's actor slot from GetPlayerActorIndex, the player index and the
        /// stored color to ChangeCharacter.
        /// </summary>
        public static void SelectCharacter()
        {
            for (int i = 0; i < Players.Length; i++)
            {
                if (Players[i].active)
                {
                    ChangeCharacter(GetCharacterSelect(i, Players[i].currentMenu.indexX), GetPlayerActorIndex(i), i, Players[i].color);
                }
            }
        }
        /// <summary>
        /// Lays out zones horizontally around the selected zoneIndex and moves each one part of the
        /// way toward its slot. Each call advances the movement by one step, so smooth motion needs
        /// repeated calls.
        /// </summary>
        public void UpdateZones()
        {
            // width starts at zero on every call. It only grows for zones after zoneIndex, so
            // zones at or before the selected one are spaced by the fixed 50 units alone.
            float width = 0;
            for (int i = 0; i < Zones.Length; i++)
            {
                // The base slot is 40 plus 50 units per step away from the selected zone. Zones
                // before zoneIndex get targets below 40, and the zone at zoneIndex - 2 gets -60.
                Zones[i].SetTargetPosition(40 + (i - zoneIndex) * 50);

                // Each zone after the selected one is pushed further right by the summed name
                // widths of every zone from zoneIndex up to the one just before it. This relies on
                // the ascending loop order. Example with zoneIndex 0 and name widths 60 and 80 for
                // zones 0 and 1: zone 1 targets 90 + 60 = 150, and zone 2 targets 140 + 140 = 280.
                if (i > zoneIndex)
                {
                    // MeasureString returns the rendered size of the text in the current font, and
                    // X is its width. The name measured belongs to the previous zone, so a zone's
                    // own name width never moves that zone.
                    width += font.MeasureString(Zones[i - 1].name).X;
                    Zones[i].targetPosition += width;
                }

                // Moves the zone 30% of the remaining distance per call, so it slows as it nears
                // the target and never overshoots. From position 0 toward 100, it reaches 30, then
                // 51, then 65.7.
                Zones[i].position += (Zones[i].targetPosition - Zones[i].position) * 0.3f;
                for (int j = 0; j < Zones[i].subZones.Length; j++)
                {
                    // Sub-zone targets are fixed at 40 plus 30 units per sub-zone index and do not
                    // depend on zoneIndex.
                    Zones[i].subZones[j].SetTargetPosition(40 + j * 30);
                    Zones[i].subZones[j].SetPosition(Zones[i].subZones[j].position + (Zones[i].subZones[j].targetPosition - Zones[i].subZones[j].position) * 0.5f);
                    // This final SetPosition places each sub-zone at its parent zone's eased
                    // position plus 30 units per index, so sub-zones move together with their
                    // zone.
                    Zones[i].subZones[j].SetPosition(Zones[i].position + j * 30);
                }
            }
        }
        /// <summary>
        /// Sets every sub-zone of every zone to 2000 when _left is true and to -2000 otherwise.
        /// targetPosition is left untouched.
        /// </summary>
        public void ResetSubZones(bool _left)
        {
            for (int i = 0; i < Zones.Length; i++)
            {
                for (int j = 0; j < Zones[i].subZones.Length; j++)
                {
                    Zones[i].subZones[j].position = 2000;
                    // The sign flip runs after the assignment, so the result is exactly 2000 or
                    // -2000 whatever the previous position was.
                    if (!_left)
                    {
                        Zones[i].subZones[j].position *= -1;
                    }
                }
            }
        }
    }
}
