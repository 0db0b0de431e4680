#!/usr/bin/env python3
"""Writes a blank placeholder .xnb for every asset listed in placeholders.txt.

Usage: python3 placeholders.py OUTPUT_CONTENT_DIR

The game's art is missing, and no importer of the content builder runs on arm64, so each
asset is written straight in the XNB layout that the MonoGame 3.8.1 runtime reads
(uncompressed, platform 'd', version 5). A file that is already newer than this script and
the list is left as it is.
"""
import math
import os
import re
import struct
import sys

HERE = os.path.dirname(os.path.abspath(__file__))
LIST = os.path.join(HERE, "placeholders.txt")

READER = "Microsoft.Xna.Framework.Content."
SPRITESHEET_READER = "SpriteSheetRuntime.SpriteSheetReader, MegaUP"
SIDE = 128  # textures and sprite-sheet regions are 128x128 pixels

TRANSPARENT = (0, 0, 0, 0)
OUTLINE = (160, 160, 160, 160)
COLOURS = {"negro": (0, 0, 0, 255), "blanco": (255, 255, 255, 255), "invisible": TRANSPARENT}


# ---- the list ----

def expand(text):
    """Bash-style brace expansion: {a,b,c} and {1..9}, nested."""
    start = text.find("{")
    if start < 0:
        return [text]
    depth, parts, last = 0, [], start + 1
    for i in range(start, len(text)):
        c = text[i]
        if c == "{":
            depth += 1
        elif c == "}":
            depth -= 1
            if depth == 0:
                end = i
                break
        elif c == "," and depth == 1:
            parts.append(text[last:i])
            last = i + 1
    else:
        raise ValueError("unclosed brace in " + text)
    parts.append(text[last:end])
    if len(parts) == 1:
        m = re.fullmatch(r"(\d+)\.\.(\d+)", parts[0])
        if not m:
            raise ValueError("bad brace group in " + text)
        parts = [str(n) for n in range(int(m.group(1)), int(m.group(2)) + 1)]
    head, tail = text[:start], text[end + 1:]
    return [r for p in parts for r in expand(head + p + tail)]


def read_list():
    assets = []
    with open(LIST, encoding="utf-8") as f:
        for number, line in enumerate(f, 1):
            words = line.split("#", 1)[0].split()
            if not words:
                continue
            kind = words[0]
            if kind not in WRITERS or len(words) < 2:
                raise SystemExit("%s:%d: expected 'TYPE NAME [REGION ...]' with TYPE one of %s"
                                 % (LIST, number, ", ".join(WRITERS)))
            regions = [r for w in words[2:] for r in expand(w)]
            for name in expand(words[1]):
                assets.append((kind, name, regions))
    return assets


# ---- XNB pieces ----

def uleb(n):
    out = bytearray()
    while True:
        b = n & 0x7F
        n >>= 7
        if n:
            out.append(b | 0x80)
        else:
            out.append(b)
            return bytes(out)


def string(s):
    data = s.encode("utf-8")
    return uleb(len(data)) + data


def xnb(readers, primary, shared=()):
    """readers: type reader names; primary and shared: (reader index, data)."""
    body = uleb(len(readers))
    for r in readers:
        body += string(r) + struct.pack("<i", 0)
    body += uleb(len(shared))
    for index, data in (primary,) + tuple(shared):
        body += uleb(index) + data
    return b"XNBd" + bytes([5, 0]) + struct.pack("<I", 10 + len(body)) + body


def texture_data(width, height, pixels):
    """Color format, one mip level; pixels: a list of (r, g, b, a) rows."""
    raw = bytes(c for row in pixels for px in row for c in px)
    return struct.pack("<iIII", 0, width, height, 1) + struct.pack("<I", len(raw)) + raw


def cell(name):
    """negro, blanco and invisible are their colour; any other blank is transparent inside a
    thin grey outline, so that where it lies on the screen can be seen."""
    c = COLOURS.get(name.rsplit("/", 1)[-1])
    if c is not None:
        return [[c] * SIDE for _ in range(SIDE)]
    edge = (0, SIDE - 1)
    return [[OUTLINE if x in edge or y in edge else TRANSPARENT for x in range(SIDE)] for y in range(SIDE)]


# ---- the four kinds ----

def texture(name, regions):
    return xnb([READER + "Texture2DReader"], (1, texture_data(SIDE, SIDE, cell(name))))


def sound(name, regions):
    rate, samples = 22050, 2205  # 16-bit mono PCM, 0.1 s of silence
    fmt = struct.pack("<HHIIHHH", 1, 1, rate, rate * 2, 2, 16, 0)
    data = bytes(samples * 2)
    body = (struct.pack("<i", len(fmt)) + fmt + struct.pack("<i", len(data)) + data
            + struct.pack("<iii", 0, samples, 100))
    return xnb([READER + "SoundEffectReader"], (1, body))


def cube():
    """Unit cube centred at the origin: 24 VertexPositionNormalTexture vertices, 36 indices."""
    vertices, indices = [], []
    for axis in range(3):
        for sign in (1, -1):
            n = [0, 0, 0]
            n[axis] = sign
            # two axes spanning the face, ordered so triangles wind clockwise seen from outside
            u = [0, 0, 0]
            v = [0, 0, 0]
            u[(axis + 1) % 3] = sign
            v[(axis + 2) % 3] = 1
            base = len(vertices)
            for tu, tv in ((0, 0), (1, 0), (1, 1), (0, 1)):
                su, sv = tu - 0.5, 0.5 - tv
                pos = [0.5 * n[k] + su * u[k] + sv * v[k] for k in range(3)]
                vertices.append((pos, n, (tu, tv)))
            indices += [base, base + 1, base + 2, base, base + 2, base + 3]
    return vertices, indices


def model(name, regions):
    vertices, indices = cube()
    readers = [READER + r for r in ("ModelReader", "StringReader", "VertexBufferReader",
                                     "IndexBufferReader", "BasicEffectReader",
                                     "VertexDeclarationReader")]
    leaf = name.rsplit("/", 1)[-1]
    identity = struct.pack("<16f", 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1)
    body = struct.pack("<I", 1)                                  # one bone
    body += uleb(2) + string(leaf) + identity                    # its name, its transform
    body += bytes([0]) + struct.pack("<I", 0)                    # no parent, no children
    body += struct.pack("<i", 1)                                 # one mesh
    body += uleb(2) + string(leaf) + bytes([1])                  # name, parent bone 0
    body += struct.pack("<4f", 0, 0, 0, math.sqrt(3) / 2)        # bounding sphere
    body += uleb(0)                                              # mesh tag: null
    body += struct.pack("<i", 1)                                 # one part
    body += struct.pack("<4i", 0, len(vertices), 0, len(indices) // 3)
    body += uleb(0)                                              # part tag: null
    body += uleb(1) + uleb(2) + uleb(3)                          # shared vertex/index buffer, effect
    body += bytes([1])                                           # root bone 0
    body += uleb(0)                                              # model tag: null

    # VertexPositionNormalTexture: stride 32; Vector3 Position, Vector3 Normal, Vector2 TexCoord
    decl = struct.pack("<ii", 32, 3)
    decl += struct.pack("<4i", 0, 2, 0, 0) + struct.pack("<4i", 12, 2, 3, 0) + struct.pack("<4i", 24, 1, 2, 0)
    vb = decl + struct.pack("<I", len(vertices))
    for pos, n, uv in vertices:
        vb += struct.pack("<8f", *pos, *n, *uv)
    ib = bytes([1]) + struct.pack("<i", len(indices) * 2) + struct.pack("<%dH" % len(indices), *indices)
    effect = (string("")                                         # no texture
              + struct.pack("<3f", 1, 1, 1) + struct.pack("<3f", 0, 0, 0)  # diffuse, emissive
              + struct.pack("<3f", 0, 0, 0) + struct.pack("<ff", 16, 1)    # specular, power, alpha
              + bytes([0]))                                                # no vertex colour
    return xnb(readers, (1, body), ((3, vb), (4, ib), (5, effect)))


def spritesheet(name, regions):
    columns = max(1, math.ceil(math.sqrt(len(regions))))
    rows = max(1, math.ceil(len(regions) / columns))
    width, height = columns * SIDE, rows * SIDE
    pixels = [[TRANSPARENT] * width for _ in range(height)]
    table = struct.pack("<i", len(regions))
    for i, region in enumerate(regions):
        x, y = (i % columns) * SIDE, (i // columns) * SIDE
        for yy, row in enumerate(cell(region)):
            pixels[y + yy][x:x + SIDE] = row
        table += string(region) + struct.pack("<4i", x, y, SIDE, SIDE)
    body = uleb(2) + texture_data(width, height, pixels) + table  # inline texture, then regions
    return xnb([SPRITESHEET_READER, READER + "Texture2DReader"], (1, body))


WRITERS = {"texture": texture, "sound": sound, "model": model, "spritesheet": spritesheet}


def main():
    if len(sys.argv) != 2:
        raise SystemExit("usage: python3 placeholders.py OUTPUT_CONTENT_DIR")
    out_dir = sys.argv[1]
    newest_source = max(os.path.getmtime(p) for p in (LIST, os.path.abspath(__file__)))
    written = 0
    for kind, name, regions in read_list():
        path = os.path.join(out_dir, *name.split("/")) + ".xnb"
        if os.path.exists(path) and os.path.getmtime(path) >= newest_source:
            continue
        os.makedirs(os.path.dirname(path), exist_ok=True)
        with open(path, "wb") as f:
            f.write(WRITERS[kind](name, regions))
        written += 1
    print("placeholders.py: %d placeholder(s) written to %s" % (written, out_dir))


if __name__ == "__main__":
    main()
