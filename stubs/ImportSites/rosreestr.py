# Stand-in for the maps.rosreestr.ru map services that 009's Form_rosreestr reads: the layer queries (3 districts,
# 2 blocks, 1 parcels, each "CAD_NUM like '<prefix>%'"), the parcel search (find?cadNum=), the identify call at a
# point and the plan images (export, a PNG of the parcels of the layers shown in the box asked for). All from the
# small cadastre below.
import json, re, struct, zlib

DISTRICTS = ["27:23", "27:24"]
BLOCKS = ["27:23:0010214", "27:24:0000001"]
PARCELS = {
    "27:23:0010214:15": dict(OBJECT_ID="15", CAD_COST="8450000", AREA_VALUE="4100", DATE_CREATE="1262304000000", DATE_REMOVE="",
                             YEAR_BUILT="1975", OBJECT_ADDRESS="край Хабаровский, г. Хабаровск, ул. Лесная, д. 1", PLACE_TYPE="г.",
                             OBJECT_PLACE="Хабаровск", STREET_TYPE="ул.", OBJECT_STREET="Лесная", OBJECT_HOUSE="1",
                             OBJECT_APARTMENT="", UTIL_CODE="141001000000", UTIL_BY_DOC="для многоквартирного жилого дома",
                             box=(15010000, 6080000, 15010100, 6080060), status="Учтенный", category="Земли населенных пунктов"),
    "27:23:0010214:16": dict(OBJECT_ID="16", CAD_COST="7200000", AREA_VALUE="3500", DATE_CREATE="1293840000000", DATE_REMOVE="",
                             YEAR_BUILT="1988", OBJECT_ADDRESS="край Хабаровский, г. Хабаровск, ул. Лесная, д. 3", PLACE_TYPE="г.",
                             OBJECT_PLACE="Хабаровск", STREET_TYPE="ул.", OBJECT_STREET="Лесная", OBJECT_HOUSE="3",
                             OBJECT_APARTMENT="", UTIL_CODE="141001000000", UTIL_BY_DOC="для многоквартирного жилого дома",
                             box=(15010200, 6080000, 15010280, 6080050), status="Ранее учтенный", category="Земли населенных пунктов"),
}
SIZE = 56


def like(items, where):
    """Items matching "<field> like '<prefix>%'" (the prefix of the where clause)."""
    m = re.search(r"like\s*'([^%']*)%'", where)
    return [i for i in items if m and i.startswith(m.group(1)) and i != m.group(1).rstrip(":")]


def parcel_attributes(num):
    p = PARCELS[num]
    xmin, ymin, xmax, ymax = p["box"]
    attrs = {k: v for k, v in p.items() if k.isupper()}
    attrs.update(CAD_NUM=num, XMIN=str(xmin), YMIN=str(ymin), XMAX=str(xmax), YMAX=str(ymax),
                 XC=str((xmin + xmax) // 2), YC=str((ymin + ymax) // 2))
    return attrs


def png(pixels):
    raw = b"".join(b"\0" + bytes(row) for row in pixels)
    def chunk(kind, data):
        return struct.pack(">I", len(data)) + kind + data + struct.pack(">I", zlib.crc32(kind + data))
    return (b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", SIZE, SIZE, 8, 0, 0, 0, 0))
            + chunk(b"IDAT", zlib.compress(raw)) + chunk(b"IEND", b""))


def plan(query):
    """The parcels named in layerDefs, drawn into the box: grey for layer 0 (parcels), dark for layer 1 (borders)."""
    layers = [int(n) for n in re.findall(r"\d+", query.get("layers", ["show:0"])[0])]
    xmin, ymin, xmax, ymax = (float(v) for v in query["bbox"][0].split(","))
    names = set(re.findall(r"CAD_NUM = '([^']+)'", query.get("layerDefs", [""])[0]))
    pixels = [[255] * SIZE for _ in range(SIZE)]
    for num in names & set(PARCELS):
        a, b, c, d = PARCELS[num]["box"]
        for y in range(SIZE):
            for x in range(SIZE):
                px, py = xmin + (x + 0.5) * (xmax - xmin) / SIZE, ymax - (y + 0.5) * (ymax - ymin) / SIZE
                inside = a <= px <= c and b <= py <= d
                edge = inside and (px - a < (c - a) / 10 or c - px < (c - a) / 10 or py - b < (d - b) / 10 or d - py < (d - b) / 10)
                if inside and 0 in layers:
                    pixels[y][x] = min(pixels[y][x], 170)
                if edge and 1 in layers:
                    pixels[y][x] = 40
    return png(pixels)


def answer(path, query):
    if path.endswith("/query") and "where" in query:
        layer = path.split("/")[-2]
        items = {"3": DISTRICTS, "2": BLOCKS, "1": list(PARCELS)}.get(layer, [])
        return 200, "application/json", json.dumps({"features": [{"attributes": {"CAD_NUM": i}} for i in like(items, query["where"][0])]})
    if path.endswith("/parcel/find"):
        num = query.get("cadNum", [""])[0]
        return 200, "application/json", json.dumps({"features": [{"attributes": parcel_attributes(num)}]} if num in PARCELS else {})
    if path.endswith("/identify"):
        point = json.loads(query["geometry"][0])
        hits = [n for n, p in PARCELS.items() if p["box"][0] <= point["x"] <= p["box"][2] and p["box"][1] <= point["y"] <= p["box"][3]]
        return 200, "application/json", json.dumps({"results": [{"attributes": {
            "Идентификатор ПКК": n, "Статус земельного участка (код)": PARCELS[n]["status"],
            "Категория земель (код)": PARCELS[n]["category"]}} for n in hits]}, ensure_ascii=False)
    if path.endswith("/export"):
        return 200, "image/png", plan(query)
    return 404, "application/json", json.dumps({"error": {"code": 400, "message": "Unable to complete operation."}})
