#!/usr/bin/env python3
"""Writes the game's data into src/Content/Data in the layouts its readers expect:
prefabs.awx (map/Map.cs ReadPreFabs), animationData.zmx (Game1.FileIO.cs ReadAnimations, the layout
WriteAnimations writes) and the Story and Arena stage sets: manifest.txt (Game1.FileIO.cs ReadManifest)
and the *.zmx maps (map/Map.cs Read). Little-endian; strings are 7-bit-length-prefixed UTF-8.
Run: python3 tools/make_data.py"""
import os
import struct

OUT = os.path.join(os.path.dirname(os.path.abspath(__file__)), '..', 'src', 'Content', 'Data')


def i32(*v):
    return struct.pack('<%di' % len(v), *v)


def f32(*v):
    return struct.pack('<%df' % len(v), *v)


def text(s):
    b, n, pre = s.encode('utf-8'), len(s.encode('utf-8')), b''
    while n >= 0x80:
        pre += bytes([n & 0x7F | 0x80])
        n >>= 7
    return pre + bytes([n]) + b


def save(name, data):
    path = os.path.join(OUT, name)
    os.makedirs(os.path.dirname(path), exist_ok=True)
    with open(path, 'wb') as f:
        f.write(data)


# prefabs.awx: 256 absent prefabs. No shipped map runs boxra/rand, the only users of prefabs.
def prefabs():
    return i32(*[-1] * 256)


# animationData.zmx: 512 animations, each frames of (index, parts up to a -1, 2 hitboxes), then -1.
# Animation ids are the ones the actions of the three fighters (actorType 0 Ace, 1 ninja, 2 Gene)
# and the projectiles they throw set; 63 (the one every actor starts on) is blank. Every other id
# gets one frame with a body box, a reach box and a plain part, so a move not listed still works.
FIGHTERS = [  # (charaIndex, tint, idle/run loops, airborne, dash/dodge, hit, attacks); 4xx: Ids.cs
    (0, (255, 140, 110), [3, 21, 9], [157, 158], [16, 20], [],
     [1, 2, 4, 5, 7, 8, 10, 11, 12, 13, 15, 17, 18, 19, 24, 25, 27, 28, 29, 30, 31, 32, 35, 36, 87,
      225, 226, 465, 466, 467, 468, 469]),
    (1, (130, 150, 255), [115, 118, 418], [185, 186, 416, 417], [117, 134], [435, 436],
     [119, 120, 122, 125, 126, 127, 128, 129, 130, 131, 147, 420, 474, 475]),
    (2, (130, 235, 140), [64, 67, 415], [177, 178, 386], [68, 71], [437, 438],
     [69, 70, 73, 74, 75, 76, 77, 78, 79, 80, 81, 82, 83, 84, 86, 390, 405, 406, 470, 471, 472]),
]
OBJECTS = [203, 204, 205, 208, 209, 210, 211, 219, 255, 282, 283, 284, 355, 357, 364, 410]
LONG = [19, 25, 119, 147, 470, 474]  # actions that jump or step currentFrame past 40
BODY, NO_BOX, REACH = (-24, -64, 48, 128), (0, 0, 0, 0), (-90, -50, 76, 70)


def part(k, chara, tint, sprite, x, y, rot=0.0, sx=1.0, sy=1.0):
    return i32(k, chara) + bytes(tint + (255, 0)) + f32(x, y, rot, sx, sy) + i32(sprite)


def frame(j, parts, body, reach):
    data = i32(j) + b''.join(parts) + (i32(-1) if len(parts) < 6 else b'')
    data += i32(0) + b'\x00' + i32(*body)
    return data + (i32(1) + b'\x01' + i32(*reach) if reach else i32(-1) + b'\x00' + i32(*NO_BOX))


def animation(kind, chara, tint, length):
    frames = []
    for j in range(length):
        lean = 0.1 if j // 8 % 2 else -0.1
        if kind == 'loop':
            parts = [part(0, chara, tint, 2 if j // 8 % 2 else 1, 0, 0, lean / 2, 1, 2.6)]
        elif kind == 'air':
            parts = [part(0, chara, tint, 3, 0, -4, 0, 1.2, 2.4)]
        elif kind == 'dash':
            parts = [part(0, chara, tint, 6, 0, 0, -0.3, 1, 2.6)]
        elif kind == 'hit':
            parts = [part(0, chara, tint, 7, 0, 0, 0.4, 1, 2.6)]
        elif kind == 'attack':
            parts = [part(0, chara, tint, 4, 0, 0, lean / 2, 1, 2.6),
                     part(1, chara, tint, 5, -56, -16, 0, 1.6, 0.6)]
        elif kind == 'object':
            parts = [part(0, chara, tint, 1, 0, 0, 0, 0.5, 0.5)]
        elif kind == 'other':
            parts = [part(0, chara, tint, 1, 0, 0, 0, 1, 2.6)]
        else:
            parts = []
        small = kind in ('object', 'blank')
        frames.append(frame(j, parts, (-12, -12, 24, 24) if small else BODY,
                            (-16, -16, 32, 32) if small else REACH if kind in ('attack', 'other') else None))
    return b''.join(frames) + i32(-1)


def animations():
    kinds = {63: ('blank', 0, (255, 255, 255), 1)}
    for i in OBJECTS:
        kinds[i] = ('object', 3, (255, 230, 90), 16)
    for chara, tint, loops, air, dash, hit, attacks in FIGHTERS:
        for kind, ids in (('loop', loops), ('air', air), ('dash', dash), ('hit', hit), ('attack', attacks)):
            for i in ids:
                kinds[i] = (kind, chara, tint, 64 if i in LONG else 40)
    return b''.join(animation(*kinds.get(i, ('other', 3, (200, 200, 200), 1))) for i in range(512))


# Maps. An area is (x, y, w, h, flag, script lines); flag 0 runs every frame, 1 only while a player
# touches it, 2 once its trigger is set (map/Map.cs Update).
def area(x, y, w, h, flag, lines):
    lines = lines + [''] * (32 - len(lines))
    return (i32(flag, x, y, w, h, 3, flag, 0) + f32(x + w / 2, y + h / 2)
            + b''.join(text(s) for s in lines))


def seg(tile, src, loc, flag=1, scale=(1.0, 1.0), color=(255, 255, 255, 255)):
    return (i32(0, flag, tile) + f32(0) + b'\x00' + bytes(color) + i32(*src) + i32(0, 0, src[2], src[3])
            + f32(*scale) + f32(*loc))


def stage_map(areas, width, platforms, start, background, music):
    data = b''.join(areas[i] if i in areas else i32(-1) for i in range(32))
    back = [seg(9, (0, 0, 128, 512), (x, -300), 0, color=(160, 160, 180, 255))
            for x in range(200, width, 600)]
    floor = [seg(0, (0, 0, 512, 64), (x + 256, 32)) for x in range(-512, width + 512, 512)]
    floor += [seg(5, (0, 0, 256, 32), p) for p in platforms]
    for layer in ([], back, [], floor):
        data += b''.join(layer) + i32(*[-1] * (128 - len(layer)))
    return data + f32(*start) + i32(background + 1) + bytes([music])


def room(width, lines):
    return {0: area(0, -900, width, 964, 0, ['setbounds', 'hardboundson'] + lines)}


def story():
    training = room(2400, ['spawn 1 15 0 1400 -200', 'enemyloop', 'textbox', 'endtext', 'endstage',
                           'setwait 300', 'wait', 'exit streets1 0 0'])
    streets1 = room(3600, ['textbox', 'Ninjas have taken the streets.', 'Beat them, then head east.',
                           'endtext', 'setwait 90', 'wait', 'spawn 1 3 0 900 -300', 'spawn 1 3 0 1200 -300',
                           'setwait 120', 'wait', 'textbox', 'endtext'])
    streets1[1] = area(1500, -900, 1400, 964, 1, [  # hard bounds again: a restored checkpoint turns them off
        'checkpoint', 'hardboundson', 'spawn 1 0 0 2000 -300', 'spawn 1 3 0 2300 -300', 'enemyloop',
        'textbox', 'All clear. Head east!', 'endtext', 'trigger 2 1'])
    streets1[2] = area(3400, -900, 200, 964, 1, ['iftrigger 2 1', 'exit streets2 1'])
    streets2 = room(3000, ['setwait 60', 'wait', 'spawn 1 0 0 1300 -300', 'spawn 1 3 0 1600 -300',
                           'spawn 1 3 0 1900 -300', 'enemyloop', 'endstage', 'setwait 300', 'wait',
                           'exit showdown 0 0'])
    streets2[1] = area(100, -900, 200, 964, 1, [])
    showdown = room(2400, ['textbox', 'Gene blocks the way!', 'endtext', 'setwait 60', 'wait',
                           'spawn 2 1 0 1700 -300', 'bossloop', 'koenemies', 'textbox', 'endtext',
                           'endstage', 'setwait 360', 'wait', 'endgame'])
    save('Story/manifest.txt', b'#Training\ntraining\n#Streets\nstreets1\nstreets2\n#Showdown\n.showdown\n')
    save('Story/training.zmx', stage_map(training, 2400, [(900, -220)], (200, -100), 0, 3))
    save('Story/streets1.zmx', stage_map(streets1, 3600, [(1000, -240), (2600, -240)], (200, -100), 1, 1))
    save('Story/streets2.zmx', stage_map(streets2, 3000, [(1500, -260)], (200, -100), 2, 1))
    save('Story/showdown.zmx', stage_map(showdown, 2400, [(700, -240), (1700, -240)], (300, -100), 3, 9))


def arena():
    # Each round clears a wave; then the strip at the right end ("exit arena") leads to the next of
    # the set's shuffled maps, entered at area 1. The pit at the left end knocks a fighter out.
    for name, platforms in (('arena1', []), ('arena2', [(600, -240), (1400, -240)]),
                            ('arena3', [(1000, -300)])):
        fight = room(2000, ['setwait 60', 'wait', 'spawn 1 3 0 1200 -300', 'spawn 1 0 0 1500 -300',
                            'spawn 1 3 0 1800 -300', 'enemyloop', 'trigger 2 1'])
        fight[1] = area(500, -900, 200, 964, 1, [])
        fight[2] = area(1800, -900, 200, 964, 1, ['iftrigger 2 1', 'exit arena'])
        fight[3] = area(0, -200, 100, 200, 0, ['pit'])
        save('Arena/%s.zmx' % name, stage_map(fight, 2000, platforms, (600, -100), 0, 1))
    # The zone is named like the folder: ReadManifest makes only <folder>_Scores<d>.awx before the
    # arena reads <zone>_Scores<d>.awx, and an empty one read first stays locked (Game1.FileIO.cs).
    save('Arena/manifest.txt', b'#Arena\narena1\narena2\narena3\n*\n')


save('prefabs.awx', prefabs())
save('animationData.zmx', animations())
story()
arena()
