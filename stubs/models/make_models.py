#!/usr/bin/env python3
"""Writes the stand-in networks that OpenCvOp embeds (003_OpenCvOp/src/Properties/Resources.resx).

The real networks are trained models that can't be had here. These plain stand-ins have the
inputs and outputs FaceDetect.InitCade and its callers read, and compute nothing learned:

  seg_diff.onnx        resource slimeV2MasterFaceOnnx, person segmentation (FaceDetect.BuildPersonMask)
                       input [1,3,512,512] -> Abs -> Conv 1x1 (W 40,40,40, B -4) -> Sigmoid -> output [1,1,512,512].
                       The blob is (pixel - border colour)/255, so a pixel that differs from the border colour
                       counts as person (p ~ 1), one of the border colour as background (p = 0.018).
  facemesh_const.onnx  resource face, face mesh (MediaPipeFaceMeshDetector)
                       input [1,3,256,256] -> GlobalAveragePool -> Conv 1x1 (W 0, B = 478x3 fixed points)
                       -> Reshape [1,478,3] -> landmarks. Fixed layout in crop pixels: points 0..467 on an
                       ellipse centred (128,140) with radii (62,78), iris centres 468 = (100,112) and
                       473 = (156,112) each with four points 3 px around it, z = 0.
  face_detector.pb     resource kuaQueryInferenc, the TF detector's binary part: 22 02 08 01, an almost empty
                       GraphDef (versions { producer: 1 }); the graph itself is face_detector.pbtxt.

Run: python3 make_models.py   (standard library only; writes next to this file)
"""
import math, os, struct

def varint(n):
    out = bytearray()
    while True:
        b = n & 0x7F
        n >>= 7
        if n:
            out.append(b | 0x80)
        else:
            out.append(b)
            return bytes(out)

def key(field, wire):
    return varint(field << 3 | wire)

def i64(field, n):
    return key(field, 0) + varint(n & 0xFFFFFFFFFFFFFFFF)

def ld(field, data):
    if isinstance(data, str):
        data = data.encode()
    return key(field, 2) + varint(len(data)) + data

def tensor(name, dims, floats=None, int64s=None):
    t = b''.join(i64(1, d) for d in dims)
    if floats is not None:
        t += i64(2, 1) + ld(4, struct.pack('<%df' % len(floats), *floats))
    else:
        t += i64(2, 7) + ld(7, b''.join(varint(v & 0xFFFFFFFFFFFFFFFF) for v in int64s))
    return t + ld(8, name)

def value_info(name, dims):
    shape = b''.join(ld(1, i64(1, d)) for d in dims)
    return ld(1, name) + ld(2, ld(1, i64(1, 1) + ld(2, shape)))

def ints_attr(name, values):
    return ld(1, name) + b''.join(i64(8, v) for v in values) + i64(20, 7)

def node(op, inputs, outputs, attrs=()):
    n = b''.join(ld(1, i) for i in inputs) + b''.join(ld(2, o) for o in outputs)
    n += ld(3, outputs[0]) + ld(4, op)
    return n + b''.join(ld(5, a) for a in attrs)

def model(nodes, inits, inp, out):
    g = b''.join(ld(1, n) for n in nodes) + ld(2, 'standin')
    g += b''.join(ld(5, t) for t in inits) + ld(11, inp) + ld(12, out)
    return i64(1, 7) + ld(2, 'PicNumber stand-in') + ld(7, g) + ld(8, ld(1, '') + i64(2, 13))

def seg_diff():
    k = ints_attr('kernel_shape', [1, 1])
    return model([node('Abs', ['input'], ['abs']),
                  node('Conv', ['abs', 'W', 'B'], ['logit'], [k]),
                  node('Sigmoid', ['logit'], ['output'])],
                 [tensor('W', [1, 3, 1, 1], [40.0, 40.0, 40.0]), tensor('B', [1], [-4.0])],
                 value_info('input', [1, 3, 512, 512]), value_info('output', [1, 1, 512, 512]))

def facemesh_const():
    pts = []
    for i in range(468):
        a = 2 * math.pi * i / 468
        pts += [128 + 62 * math.cos(a), 140 + 78 * math.sin(a), 0.0]
    for cx, cy in ((100, 112), (156, 112)):
        for dx, dy in ((0, 0), (3, 0), (0, -3), (-3, 0), (0, 3)):
            pts += [cx + dx, cy + dy, 0.0]
    k = ints_attr('kernel_shape', [1, 1])
    return model([node('GlobalAveragePool', ['input'], ['pooled']),
                  node('Conv', ['pooled', 'W', 'B'], ['flat'], [k]),
                  node('Reshape', ['flat', 'shape'], ['landmarks'])],
                 [tensor('W', [1434, 3, 1, 1], [0.0] * (1434 * 3)), tensor('B', [1434], pts),
                  tensor('shape', [3], int64s=[1, 478, 3])],
                 value_info('input', [1, 3, 256, 256]), value_info('landmarks', [1, 478, 3]))

here = os.path.dirname(os.path.abspath(__file__))
for name, data in (('seg_diff.onnx', seg_diff()), ('facemesh_const.onnx', facemesh_const()),
                   ('face_detector.pb', bytes([0x22, 0x02, 0x08, 0x01]))):
    with open(os.path.join(here, name), 'wb') as f:
        f.write(data)
