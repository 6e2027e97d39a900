#!/usr/bin/env python3
"""Stand-in for the GIS housing portal that 008 GisGkhHttp talks to (the three hosts dom., esia. and
my.dom. reach it through request_hosts.ini), and for the FIAS lookup of Fias24Helper (/fias24/<guid>).

Usage: gis_portal.py PORT [LOGDIR]
Sign-in pages only as far as the client's login steps read them (no sign-in service: the login posted to
/idp/login/pwd/do picks the user by its phone and password and a cookie keeps it); the current user and
organisation, organisation settings, and the REST calls of the import (houses, house parameters,
accounts, devices, device reference lists, volumes and quality, payment documents, the FIAS address objects a house
filter is looked up through) and of the export (house cards: create, edit, and the time zones, management base,
OKTMO codes, conditions and life-cycle stages they are checked against; accounts: flats, agreement, create, edit;
devices of a flat or a house: account references, tariff types, create, edit; additional services: search, create)
answered from the data below. What the export creates is kept and returned by later searches; every request with
a body (POST, PUT) is written to LOGDIR/requests.jsonl (one JSON object a line: method, path, body).
"""
import json
import os
import re
import sys
import threading
import uuid
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlparse, parse_qs

ORG = {"guid": "5b1f3c1e-0000-4000-8000-000000000001", "inn": "2465000010", "ogrn": "1022402000010",
       "kpp": "246501001", "fullName": "ООО \"Управляющая компания Пример\"", "shortName": "ООО \"УК Пример\""}

ALL_PRIVILEGES = ["P_HOUSE_1", "P_ACCOUNT_1", "P_DEVICE_1", "P_NSI_1", "P_NSI_2", "P_JKHOK_1"]
# Phone -> password and the functions the user holds; the second user lacks the devices function.
USERS = {
    "+7(900)0000001": {"password": "secret1", "lastName": "Иванов", "privileges": ALL_PRIVILEGES},
    "+7(900)0000002": {"password": "secret2", "lastName": "Петров", "privileges": [p for p in ALL_PRIVILEGES if p != "P_DEVICE_1"]},
}

# FIAS lookup data (Fias24Helper): the address levels of each house.
FIAS = {
    "0c5b2444-70a0-4932-980c-b4dc0d3f02b5": {"adm": "Красноярский край", "admcode": "24", "region": "", "city": "г Красноярск",
                                             "street": "ул Ленина", "housenum": "10"},
    "e3b0c442-98fc-4c14-9afb-f4c8996fb924": {"adm": "Красноярский край", "admcode": "24", "region": "", "city": "г Красноярск",
                                             "street": "ул Мира", "housenum": "5"},
    # A house the portal does not hold yet: the export creates it.
    "7d0a5f53-2c4e-4c2b-9f0e-3a1b2c3d4e5f": {"adm": "Красноярский край", "admcode": "24", "region": "", "city": "г Красноярск",
                                             "street": "ул Карла Маркса", "housenum": "3"},
}

HOUSES = [
    {"guid": "a1000000-0000-4000-8000-000000000001", "fias": "0c5b2444-70a0-4932-980c-b4dc0d3f02b5",
     "address": "Красноярский край, г Красноярск, ул Ленина, д. 10", "oktmo": "04701000", "operationYear": 1975,
     "totalSquare": "3560.4", "params": [("20816", {"string": "RU24308000-17"}), ("20169", {"logical": True})],
     "flats": ["7", "12"]},
    {"guid": "a1000000-0000-4000-8000-000000000002", "fias": "e3b0c442-98fc-4c14-9afb-f4c8996fb924",
     "address": "Красноярский край, г Красноярск, ул Мира, д. 5", "oktmo": "04701000", "operationYear": 1982,
     "totalSquare": "2011.0", "params": [("20169", {"logical": False})], "flats": ["3"]},
]

ACCOUNTS = [
    {"guid": "b2000000-0000-4000-8000-000000000001", "accountNumber": "100200300", "accountType": "MANAGEMENT",
     "house": 0, "flat": "12", "payer": {"lastName": "Сидоров", "firstName": "Сидор", "patronymic": "Сидорович"},
     "totalSquare": 54.3, "livingCount": 3},
    {"guid": "b2000000-0000-4000-8000-000000000002", "accountNumber": "100200301", "accountType": "MANAGEMENT",
     "house": 1, "flat": "3", "payer": {"lastName": "Кузнецова", "firstName": "Анна", "patronymic": "Ивановна"},
     "totalSquare": 41.0, "livingCount": 2},
]

# Payment documents of an account for a month: the services charged (tariff, quantity).
PAYMENTS = [
    {"guid": "a8000000-0000-4000-8000-000000000001", "number": "00100200300-1126", "account": 0, "month": 11, "year": 2026,
     "bik": "040407001", "operatingAccount": "40702810900000000001",
     "charges": [("Холодное водоснабжение", 35.2, 10.0), ("Электроснабжение", 5.1, 120.0)]},
]

# Volume and quality information of the management agreement: per registration period and house, the volumes of the
# municipal services (electricity may carry a second tariff) and the quality indicators.
VOLUME_QUALITY = [
    {"guid": "a9000000-0000-4000-8000-000000000001",
     "agreement": {"guid": "aa000000-0000-4000-8000-000000000001", "number": "ДУ-7/2025", "agreementType": "MANAGEMENT"},
     "periods": [{"guid": "ab000000-0000-4000-8000-000000000001", "month": "01.11.2026",
                  "houses": [{"house": 0, "volumes": [("Холодное водоснабжение", 120.5, None), ("Электроснабжение", 3400.0, 1200.0)],
                              "quality": [("COLD_WATER_1", True, None), ("HOT_WATER_1", None, 60.5)]}]}]},
]

RESOURCES = {"cold": {"guid": "c3000000-0000-4000-8000-000000000001", "code": "1", "name": "Холодная вода", "service": "Холодное водоснабжение"},
             "power": {"guid": "c3000000-0000-4000-8000-000000000002", "code": "3", "name": "Электрическая энергия", "service": "Электроснабжение"}}
DEVICE_TYPES = [{"guid": "d4000000-0000-4000-8000-000000000001", "code": "1", "name": "Индивидуальный"},
                {"guid": "d4000000-0000-4000-8000-000000000002", "code": "2", "name": "Коллективный (общедомовой)"}]
INTERVALS = [{"guid": "e5000000-0000-4000-8000-000000000001", "code": "6", "years": 6}]

DEVICES = [
    {"rootGuid": "f6000000-0000-4000-8000-000000000001", "number": "СВ-15-778899", "brand": "Пульсар", "model": "СВ-15",
     "type": 0, "house": 0, "flat": "12", "account": 0, "resource": "cold", "metering": 123.5, "interval": 0},
]

# Reference lists a house card is checked against: the time zone of each FIAS region, the OKTMO codes, house
# conditions and life-cycle stages; the organisation manages every house of the FIAS data by a management agreement.
TIME_ZONES = {"24": {"guid": "b5000000-0000-4000-8000-000000000007", "code": "7", "olson": "Asia/Krasnoyarsk"}}
OKTMO = {"04701000": {"guid": "b6000000-0000-4000-8000-000000000001", "name": "г Красноярск"}}
CONDITIONS = ["Исправный", "Аварийный", "Ветхий"]
LIFE_CYCLE_STAGES = ["Эксплуатация", "Капитальный ремонт", "Реконструкция"]
MANAGEMENT_TYPE = {"guid": "b7000000-0000-4000-8000-000000000001", "code": "1", "houseManagementTypeName": "Договор управления"}

# The organisation's additional services (its own reference book); the export adds to it.
SERVICES = [{"guid": "a7000000-0000-4000-8000-000000000001", "code": "1", "createDate": "2025-01-01T00:00:00", "status": "ACTIVE",
             "additionalServiceTypeName": "Консьерж", "dimensionsUnit": {"isOkeiUnit": False, "dimensionsUnitString": "мес"}}]

state = {"lock": threading.Lock(), "services": SERVICES, "logdir": None}


def nsi_ref(values, prefix, key):
    return [{"guid": str(uuid.uuid5(uuid.NAMESPACE_URL, prefix + v)), "code": str(i + 1), key: v} for i, v in enumerate(values)]


def house_card(h):
    """The card of a house (GET /houses/<type>/<guid>): what the data or the last save holds."""
    card = dict(house_info(h), **h.get("card", {}))
    card["oktmo"] = {"code": h["oktmo"], "guid": OKTMO.get(h["oktmo"], {}).get("guid")}
    condition = next((c for c in nsi_ref(CONDITIONS, "condition", "houseCondition") if c["guid"] == (card.get("houseCondition") or {}).get("guid")), None)
    if condition:
        card["houseCondition"] = {"guid": condition["guid"], "houseConditionName": condition["houseCondition"]}
    return card


def save_house(body, method):
    """Create (POST) or edit (PUT) a house from the card sent; the house list and card searches return it."""
    ref = (body.get("address") or {}).get("house") or {}
    fias = ref.get("houseGuid") or ref.get("guid")
    house = next((h for h in HOUSES if h["guid"] == body.get("houseGuid") or (method == "POST" and h["fias"] == fias)), None)
    if method == "PUT" and house is None or fias not in FIAS:
        return None
    if house is None:
        a = FIAS[fias]
        house = {"guid": str(uuid.uuid4()), "fias": fias, "params": [], "flats": [],
                 "address": "%s, %s, %s, д. %s" % (a["adm"], a["city"], a["street"], a["housenum"])}
        HOUSES.append(house)
    oktmo = next((code for code, o in OKTMO.items() if o["guid"] == (body.get("oktmo") or {}).get("guid")), None)
    house.update(oktmo=oktmo or (body.get("oktmo") or {}).get("code"), operationYear=body.get("operationYear"),
                 totalSquare=body.get("totalSquare"),
                 card={k: body.get(k) for k in ("floorCount", "undergroundFloorCount", "culturalHeritage", "cadastreNumberIsAbsent",
                                                "cadastreNumber", "houseCondition", "olsonTZ", "houseManagementType", "lifeCycleStage")})
    return house


def house_type(code="1"):
    return {"code": code, "guid": "h0000000-0000-4000-8000-00000000000" + code, "name": "Многоквартирный" if code == "1" else "Жилой"}


def house_address(h):
    return {"formattedAddress": h["address"], "house": {"houseGuid": h["fias"], "aoGuid": h["fias"]}}


def house_info(h):
    return {"guid": h["guid"], "address": house_address(h), "houseType": house_type(), "oktmo": {"code": h["oktmo"]},
            "operationYear": h["operationYear"], "totalSquare": h["totalSquare"], "readOnly": False, "canAdd": True}


def estate_params(body):
    """Parameters of a house (the request names it by its guid); the first-level list only."""
    guid = (body.get("raoRef") or {}).get("guid") or ""
    if body.get("parentRef"):
        return []
    house = next((h for h in HOUSES if h["guid"] == guid), None)
    if house is None or body.get("type") not in (None, "COMMON_ATTRIBUTE_DESCRIPTION"):
        return []
    return [{"guid": str(uuid.uuid5(uuid.NAMESPACE_URL, guid + code)),
             "housingFundAttributeDescription": {"code": code, "hasChildren": False,
                                                 "housingFundAttributeDescriptionValueType": next(iter(value)).upper()},
             "allowMultipleValues": False, "value": value}
            for code, value in house["params"]]


def apartments(house):
    return [{"guid": fias_guid(house["guid"], flat), "flatNumber": flat, "residentialPremiseType": {"premiseType": "Отдельная квартира"}}
            for flat in house["flats"]]


def save_account(body, method):
    """Create (POST) or edit (PUT) an account: its flat is found from the apartment of its first share, its
    management agreement must be the organisation's; later searches and cards return it."""
    shares = body.get("shares") or body.get("sharesPremises") or []
    flat_guid = ((shares[0] if shares else {}).get("apartment") or {}).get("guid")
    where = next(((i, a["flatNumber"]) for i, h in enumerate(HOUSES) for a in apartments(h) if a["guid"] == flat_guid), None)
    if method == "POST":
        if where is None or (body.get("agreementManagementInfo") or {}).get("guid") != VOLUME_QUALITY[0]["agreement"]["guid"]:
            return None
        account = {"guid": str(uuid.uuid4()), "accountNumber": body.get("accountNumber"), "accountType": body.get("accountType")}
        ACCOUNTS.append(account)
    else:
        account = next((a for a in ACCOUNTS if a["guid"] == body.get("guid")), None)
        if account is None:
            return None
    if where:
        account["house"], account["flat"] = where
    payer = body.get("payer") or {}
    account.update(totalSquare=body.get("totalSquare"), livingCount=body.get("livingCount"),
                   payer={"lastName": payer.get("lastName"), "firstName": payer.get("firstName"), "patronymic": payer.get("patronymic")})
    return account


def account_info(a):
    h = HOUSES[a["house"]]
    return {"guid": a["guid"], "accountNumber": a["accountNumber"], "accountType": a["accountType"],
            "payer": a["payer"]}


def account_data(a):
    h = HOUSES[a["house"]]
    return {"guid": a["guid"], "accountNumber": a["accountNumber"], "accountType": a["accountType"],
            "totalSquare": a["totalSquare"], "livingCount": a["livingCount"],
            "house": {"address": house_address(h)},
            "payer": a["payer"],
            "accountSharePremises": [{"house": {"address": house_address(h), "houseUid": h["guid"]},
                                      "apartment": {"flatNumber": a["flat"]}, "formattedAddress": h["address"] + ", кв. " + a["flat"]}]}


def device_data(d):
    h = HOUSES[d["house"]]
    res = RESOURCES[d["resource"]]
    t = DEVICE_TYPES[d["type"]]
    a = ACCOUNTS[d["account"]]
    return {"rootGuid": d["rootGuid"], "guid": d["rootGuid"], "deviceNumber": d["number"], "deviceBrand": d["brand"],
            "deviceModelNumber": d["model"], "status": "ACTUAL",
            "deviceType": {"guid": t["guid"], "code": t["code"]},
            "houses": [{"address": house_address(h), "houseType": house_type()}],
            "apartments": [{"flatNumber": d["flat"]}],
            "accounts": [{"accountNumber": a["accountNumber"], "accountType": a["accountType"]}],
            "deviceCalibrationInterval": {"guid": INTERVALS[d["interval"]]["guid"]},
            "installationPlace": "INPUT",
            "baseMeteringList": [{"municipalResourceAndOkeiLink": {"municipalResource": {"guid": res["guid"]}},
                                  "metering1": d["metering"]}]}


def save_device(body, method):
    """Create (POST) or edit (PUT) a device of a flat or a house from the card sent: its house, flat, account,
    resource and calibration interval are found by the guids the card names; later searches and cards return it."""
    d = body.get("device") or {}
    if method == "POST":
        device = {"rootGuid": str(uuid.uuid4())}
    else:
        device = next((x for x in DEVICES if x["rootGuid"] == d.get("rootGuid")), None)
        if device is None:
            return None
    house = next((i for i, h in enumerate(HOUSES) if h["guid"] in (d.get("houseGuids") or [])), None)
    flat = next((a["flatNumber"] for h in HOUSES for a in apartments(h) if a["guid"] == d.get("apartmentGuid")), None)
    account = next((i for i, a in enumerate(ACCOUNTS) for x in d.get("accounts") or [] if x.get("accountNumber") == a["accountNumber"]), None)
    resource = next((k for k, r in RESOURCES.items() for x in d.get("municipalResources") or [] if x.get("guid") == r["guid"]), None)
    kind = next((i for i, t in enumerate(DEVICE_TYPES) if t["guid"] == (d.get("deviceType") or {}).get("guid")), None)
    interval = next((i for i, x in enumerate(INTERVALS) if x["guid"] == (d.get("deviceCalibrationInterval") or {}).get("guid")), 0)
    if None in (house, account, resource, kind):
        return None
    device.update(number=d.get("deviceNumber"), brand=d.get("deviceBrand"), model=d.get("deviceModelNumber"), type=kind,
                  house=house, flat=flat, account=account, resource=resource, interval=interval,
                  metering=((d.get("baseMeteringList") or [{}])[0]).get("customMetering1"))
    if method == "POST":
        DEVICES.append(device)
    return device


def payment_doc(p):
    a = ACCOUNTS[p["account"]]
    charges = [{"service": {"guid": str(uuid.uuid5(uuid.NAMESPACE_URL, name)), "mainMunicipalServiceName": name},
                "tariff": tariff, "quantity": quantity, "charged": round(tariff * quantity, 2), "total": round(tariff * quantity, 2)}
               for name, tariff, quantity in p["charges"]]
    return {"guid": p["guid"], "paymentDocumentNumber": p["number"], "accountNumber": a["accountNumber"],
            "account": {"accountNumber": a["accountNumber"], "accountType": a["accountType"]},
            "month": p["month"], "year": p["year"], "type": "DEFAULT", "status": "POSTED",
            "totalSquare": a["totalSquare"], "livingCount": a["livingCount"],
            "totalWithDebtAndAdvance": round(sum(c["total"] for c in charges), 2),
            "paymentReceiverWithServicesDTOList": [{"paymentInformation": {"bik": p["bik"], "operatingAccountNumber": p["operatingAccount"]}}],
            "paymentReferenceInformation": {"periodPaymentsRegistration": 0},
            "paymentRecalculationInformation": {"mainMunicipalRecalculationPaymentServiceInformation": []},
            "paymentServiceCharges": {"mainMunicipalServiceCharges": charges}}


def volume_quality_house(period, entry):
    h = HOUSES[entry["house"]]
    return {"guid": str(uuid.uuid5(uuid.NAMESPACE_URL, period["guid"] + h["guid"])), "registrationPeriod": {"guid": period["guid"]},
            "address": {"houseRef": {"guid": h["fias"], "code": h["fias"]}, "formattedAddress": h["address"]},
            "volumeInfo": [dict({"municipalService": {"name": name}, "value": value}, **({"valueSecond": second} if second else {}))
                           for name, value, second in entry["volumes"]],
            "qualityInfo": [dict({"type": kind}, **({"booleanValue": flag} if flag is not None else {"stringValue": text}))
                            for kind, flag, text in entry["quality"]]}


def fias_guid(*levels):
    return str(uuid.uuid5(uuid.NAMESPACE_URL, "/".join(levels)))


def fias_levels(query_code, level):
    """The FIAS address objects of one level (region, city, street, house) under the parent code asked for,
    built from the FIAS data: "г Красноярск" gives shortName "г" and name "Красноярск"."""
    found = {}
    for fias, a in FIAS.items():
        region = fias_guid(a["admcode"])
        city = fias_guid(a["admcode"], a["city"])
        street = fias_guid(a["admcode"], a["city"], a["street"])
        if level == "region":
            short, name = a["adm"].split(" ", 1)[::-1] if " " in a["adm"] else ("", a["adm"])
            found[region] = {"guid": region, "aoGuid": region, "regionCode": a["admcode"], "shortName": short, "formalName": name}
        elif level == "city" and query_code == region:
            short, name = a["city"].split(" ", 1)
            found[city] = {"guid": city, "aoGuid": city, "shortName": short, "offName": name}
        elif level == "street" and query_code == city:
            short, name = a["street"].split(" ", 1)
            found[street] = {"guid": street, "aoGuid": street, "shortName": short, "formalName": name}
        elif level == "house" and query_code == street:
            found[fias] = {"guid": fias, "aoGuid": street, "code": fias, "houseGuid": fias, "houseNumber": a["housenum"]}
    return list(found.values())


def nsi_device_types():
    return [{"guid": t["guid"], "code": t["code"], "deviceTypeName": t["name"]} for t in DEVICE_TYPES]


def nsi_intervals():
    return [{"guid": i["guid"], "code": i["code"], "calibrationInterval": i["years"]} for i in INTERVALS]


def nsi_resource_links():
    okei = {"1": ("113", "м3"), "3": ("245", "кВт.ч")}
    return [{"guid": fias_guid("okei", r["guid"]), "code": r["code"],
             "municipalResource": {"guid": r["guid"], "code": r["code"], "municipalResourceName": r["name"]},
             "okei": {"code": okei[r["code"]][0], "name": okei[r["code"]][1]}} for r in RESOURCES.values()]


def page(items, params, key="items"):
    """One page of a list: matrix parameters page=N;itemsPerPage=M or pageIndex=N;elementsPerPage=M."""
    p = dict(kv.split("=", 1) for kv in params.split(";") if "=" in kv)
    number = int(p.get("page") or p.get("pageIndex") or 1)
    size = int(p.get("itemsPerPage") or p.get("elementsPerPage") or 100)
    return {"total": len(items), key: items[(number - 1) * size:number * size]}


LOGIN_PAGE = '<html><head><meta http-equiv="refresh" content="0;url=/idp/AuthnEngine"></head><body></body></html>'
ESIA_PAGE = "<html><body><script>new LoginViewModel('form', 'ru', '%s');</script></body></html>"
SSO_PAGE = ('<html><body><form method="post" action="/sp-web/saml/SAMLAssertionConsumer">'
            '<input type="hidden" name="SAMLResponse" value="%s"/><input type="hidden" name="RelayState" value="cabinet"/>'
            '</form></body></html>')


class Handler(BaseHTTPRequestHandler):
    def log_message(self, fmt, *args):
        sys.stderr.write("%s %s\n" % (self.command, self.path))

    def user(self):
        m = re.search(r"stub_user=([^;]+)", self.headers.get("Cookie", ""))
        return m.group(1) if m else None

    def send(self, code, body, ctype="application/json;charset=UTF-8", cookie=None):
        if not isinstance(body, (str, bytes)):
            body = json.dumps(body, ensure_ascii=False)
        if isinstance(body, str):
            body = body.encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(body)))
        if cookie:
            self.send_header("Set-Cookie", cookie)
        self.end_headers()
        self.wfile.write(body)

    def html(self, text, cookie=None):
        self.send(200, text, "text/html;charset=UTF-8", cookie)

    def do_GET(self):
        self.route(None)

    def do_POST(self):
        self.route(self.read_body())

    def do_PUT(self):
        self.route(self.read_body())

    def read_body(self):
        raw = self.rfile.read(int(self.headers.get("Content-Length") or 0)).decode("utf-8")
        if state["logdir"]:
            with state["lock"], open(os.path.join(state["logdir"], "requests.jsonl"), "a", encoding="utf-8") as f:
                f.write(json.dumps({"method": self.command, "path": self.path, "body": raw}, ensure_ascii=False) + "\n")
        if "json" in (self.headers.get("Content-Type") or "") and raw:
            return json.loads(raw)
        return {k: v[0] for k, v in parse_qs(raw).items()}

    def route(self, body):
        url = urlparse(self.path)
        path, query = url.path, parse_qs(url.query)
        # Sign-in pages, in the order the client's login steps ask for them.
        if path == "/sp-web/sp/login":
            return self.html(LOGIN_PAGE)
        if path == "/idp/AuthnEngine":
            return self.html(ESIA_PAGE % uuid.uuid4().hex)
        if path == "/idp/login/pwd/do":
            user = USERS.get(body.get("login"))
            if user is None or user["password"] != body.get("password") or not body.get("command"):
                return self.send(401, {"error": "bad login"})
            return self.send(200, {"action": "DONE"}, cookie="stub_user=%s; Path=/" % body["login"])
        if path == "/idp/staffUnitPaging":
            if self.user() is None:
                return self.send(401, {"error": "no session"})
            return self.send(200, {"sus": [{"id": 1, "orgType": "LEGAL", "ogrn": ORG["ogrn"], "org": ORG["shortName"]}],
                                   "one": True, "lst": True, "size": 1})
        if path == "/idp/profile/SAML2/Redirect/SSO":
            return self.html(SSO_PAGE % uuid.uuid4().hex)
        if path in ("/idp/rlogin", "/idp/globalRoleSelection", "/sp-web/saml/SAMLAssertionConsumer", "/auth/noGost.jsp",
                    "/auth/PpaServlet", "/", "/organization-cabinet/"):
            return self.html("<html><body>ok</body></html>")
        if path.startswith("/fias24/"):
            fias = FIAS.get(path[len("/fias24/"):])
            return self.send(200, fias) if fias else self.send(404, "")
        user = USERS.get(self.user() or "")
        if user is None:
            return self.send(403, {"error": "Forbidden"})
        # The current user, the organisation and its settings.
        if path.endswith("/current/user/") or path.endswith("/current/user"):
            return self.send(200, {"orgGuid": ORG["guid"], "orgFullName": ORG["fullName"], "orgShortName": ORG["shortName"],
                                   "inn": ORG["inn"], "ogrn": ORG["ogrn"], "kpp": ORG["kpp"], "lastName": user["lastName"],
                                   "privileges": user["privileges"], "roles": ["AUTHORIZED_SPECIALIST"],
                                   "organizationRoles": ["MANAGEMENT_ORGANIZATION"], "globalRole": "ORGANIZATION",
                                   "organization": {"guid": ORG["guid"], "fullName": ORG["fullName"], "shortName": ORG["shortName"]}})
        if path.endswith("/organizations/settings"):
            return self.send(200, {"organizationGuid": query.get("organizationGuid", [""])[0]})
        # Houses of the organisation, filtered by the FIAS codes asked for.
        if path.endswith("/houses/search"):
            codes = body.get("fiasHouseCodeList") or []
            return self.send(200, page([house_info(h) for h in HOUSES if not codes or h["fias"] in codes], url.params))
        # House cards: read, create (POST /houses), edit (PUT /houses), and the reference lists a card is checked against.
        m = re.search(r"/houses/\d+/([0-9a-f-]{36})$", path)
        if m:
            return self.send(200, [house_card(h) for h in HOUSES if h["guid"] == m.group(1)])
        if path.endswith("/homemanagement/api/rest/services/houses") and body is not None:
            with state["lock"]:
                house = save_house(body, self.command)
            if house is None:
                return self.send(400, {"error": "unknown house or FIAS code"})
            return self.send(200, {"guid": house["guid"], "houseRef": {"houseGuid": house["fias"]}})
        if "/search-management-base-by-code/" in path:
            return self.send(200, {"houseManagementType": MANAGEMENT_TYPE}) if path.rsplit("/", 1)[1] in FIAS else self.send(404, "")
        if path.endswith("/timezones"):
            region = query.get("regionGuid", [""])[0]
            return self.send(200, [{"guid": z["guid"], "code": z["code"], "olsonTZList": [{"guid": fias_guid(z["olson"]), "code": z["olson"]}]}
                                   for code, z in TIME_ZONES.items() if fias_guid(code) == region])
        if "/oktmo/search" in path:
            return self.send(200, page([{"guid": o["guid"], "code": code, "name": o["name"]} for code, o in OKTMO.items()
                                        if code.startswith(body.get("searchString") or "")], url.params, "oktmoList"))
        if path.endswith("/conditions"):
            return self.send(200, nsi_ref(CONDITIONS, "condition", "houseCondition"))
        if path.endswith("/life/cycle/stages"):
            return self.send(200, nsi_ref(LIFE_CYCLE_STAGES, "stage", "lifeCycleStage"))
        if path.endswith("/estate-object-params/search"):
            return self.send(200, {"params": {"items": estate_params(body)}})
        # Accounts: the flats of a house (none of this data's flats is in a porch: they answer the search for flats
        # without a porch), the agreement an account is opened on, create and edit.
        if "/house-apartments/search" in path:
            return self.send(200, page([a for h in HOUSES if h["guid"] == body.get("houseGuid")
                                        and body.get("residentialPremisesWithoutPorch") for a in apartments(h)], url.params))
        if path.endswith("/accounts/agreements/search"):
            agreement = VOLUME_QUALITY[0]["agreement"]
            found = {"managementAgreement": {"guid": agreement["guid"], "rootGuid": agreement["guid"]}} if body.get("accountType") == "MANAGEMENT" else {}
            return self.send(200, {"agreementSearchResult": found})
        if path.endswith("/homemanagement/api/rest/services/accounts") and body is not None:
            with state["lock"]:
                account = save_account(body, self.command)
            if account is None:
                return self.send(400, {"error": "unknown flat, agreement or account"})
            return self.send(200, {"accountGuid": account["guid"]})
        if path.endswith("/accounts/references"):
            flats = [(i, a["flatNumber"]) for i, h in enumerate(HOUSES) for a in apartments(h)
                     if a["guid"] == body.get("apartmentGuid") or h["guid"] == body.get("houseGuid")]
            return self.send(200, page([{"guid": a["guid"], "rootGuid": a["guid"], "accountNumber": a["accountNumber"]}
                                        for a in ACCOUNTS if (a["house"], a["flat"]) in flats], url.params))
        # Accounts: search by type and status, card by guid.
        if "/accounts/search" in path or "/account/search" in path:
            house = (body.get("addressFias") or {}).get("houseCode")
            found = [account_info(a) for a in ACCOUNTS if a["accountType"] == body.get("accountType")
                     and body.get("accountManagementType") in (None, "RUNNING") and house in (None, HOUSES[a["house"]]["fias"])]
            return self.send(200, page(found, url.params, "items"))
        if re.search(r"/accounts?/[0-9a-f-]{36}$", path):
            a = next((a for a in ACCOUNTS if a["guid"] == path[-36:]), None)
            return self.send(200, account_data(a)) if a else self.send(404, {"error": "no account"})
        # Payment documents: search by account type and month, card by guid.
        if path.endswith("/account/payment/documents/search"):
            found = [p for p in PAYMENTS if ACCOUNTS[p["account"]]["accountType"] == body.get("accountType")
                     and "%02d" % p["month"] == body.get("organizationAccountPeriodMonth") and str(p["year"]) == body.get("organizationAccountPeriodYear")]
            return self.send(200, page([{"guid": ACCOUNTS[p["account"]]["guid"], "accountNumber": ACCOUNTS[p["account"]]["accountNumber"],
                                         "paymentDocumentNumber": p["number"], "paymentDocuments": [{"guid": p["guid"]}]} for p in found], url.params))
        if re.search(r"/payment/documents/[0-9a-f-]{36}$", path):
            p = next((p for p in PAYMENTS if p["guid"] == path[-36:]), None)
            return self.send(200, payment_doc(p)) if p else self.send(404, {"error": "no payment document"})
        # FIAS address objects: no house of this data is in the public register, so the client falls back to the
        # FIAS lookup (/fias24/) and walks regions, cities, streets and house numbers.
        if path.endswith("/fias/regions") or path.endswith("/nsi/fias/v4/regions"):
            return self.send(200, fias_levels(None, "region"))
        if path.endswith("/houses/public/searchByAddress"):
            return self.send(200, {"total": 0, "items": []})
        if "/nsi/fias/v4/" in path:
            level = {"cities": ("city", "regionCode"), "streets": ("street", "cityCode"), "numbers": ("house", "streetCode")}.get(path.rsplit("/", 1)[1])
            return self.send(200, fias_levels(query.get(level[1], [""])[0], level[0]) if level else [])
        # Volume and quality: the information of each agreement, its registration periods and their houses.
        if "/volumequality" in path or "/volume-quality" in path or "volumeQuality" in path:
            if "volumeQualityInfoGuid" in body and "registrationPeriodGuid" in body:
                info = next((v for v in VOLUME_QUALITY if v["guid"] == body["volumeQualityInfoGuid"]), {"periods": []})
                period = next((p for p in info["periods"] if p["guid"] == body["registrationPeriodGuid"]), None)
                return self.send(200, [volume_quality_house(period, e) for e in period["houses"]] if period else [])
            if "volumeQualityInfoGuid" in body:
                info = next((v for v in VOLUME_QUALITY if v["guid"] == body["volumeQualityInfoGuid"]), {"periods": []})
                return self.send(200, [{"guid": p["guid"], "volumeQualityInfoGuid": body["volumeQualityInfoGuid"], "periodMonth": p["month"]}
                                       for p in info["periods"]])
            house = ((body.get("addressSearchCriteria") or {}).get("houseRef") or {}).get("code")
            return self.send(200, [{"guid": v["guid"], "agreementInfo": v["agreement"]} for v in VOLUME_QUALITY
                                   if house is None or any(HOUSES[e["house"]]["fias"] == house for p in v["periods"] for e in p["houses"])])
        # Devices: search, card by root guid, and the reference lists the import reads.
        if path.endswith("/devices/search"):
            house = ((body.get("addressFias") or {}).get("fiasHouse") or {}).get("houseGuid")
            return self.send(200, page([{"guid": d["rootGuid"], "rootGuid": d["rootGuid"], "deviceNumber": d["number"]}
                                        for d in DEVICES if house in (None, HOUSES[d["house"]]["fias"])], url.params))
        if re.search(r"/devices?/[0-9a-f-]{36}$", path):
            d = next((d for d in DEVICES if d["rootGuid"] == path[-36:]), None)
            return self.send(200, device_data(d)) if d else self.send(404, {"error": "no device"})
        if re.search(r"/devices/(apartments|houses)$", path) and body is not None:
            with state["lock"]:
                device = save_device(body, self.command)
            return self.send(200, {"guid": device["rootGuid"]}) if device else self.send(400, {"error": "unknown house, account, resource or device"})
        if path.endswith("/nsi/devices/tariff/types"):
            return self.send(200, nsi_ref(["Однотарифный", "Двухтарифный", "Трехтарифный"], "tariff", "deviceTariffType"))
        if path.endswith("/nsi/devices/types"):
            return self.send(200, nsi_device_types())
        if path.endswith("/nsi/devices/municipal/services"):
            return self.send(200, [{"guid": r["guid"].replace("c3", "c4", 1), "code": r["code"], "name": r["service"],
                                    "municipalResource": {"guid": r["guid"], "code": r["code"], "municipalResourceName": r["name"]}}
                                   for r in RESOURCES.values()])
        if "/nsi/devices/municipal/resource" in path:
            return self.send(200, [{"guid": r["guid"], "code": r["code"], "municipalResourceName": r["name"]} for r in RESOURCES.values()])
        if "/calibration" in path.lower():
            return self.send(200, nsi_intervals())
        if "okei" in path.lower() and "resource" in path.lower():
            return self.send(200, nsi_resource_links())
        # Hierarchical reference books (units, the organisation's municipal services and works): none in this data.
        if "/dictionaries/nodes/" in path:
            return self.send(200, [])
        # The organisation's additional services: list by status, next code, create and edit.
        if path.endswith("/additional/service/types"):
            with state["lock"]:
                services = state["services"]
                if self.command == "GET":
                    wanted = query.get("status", ["ACTIVE"])[0]
                    return self.send(200, [x for x in services if x["status"] == wanted])
                if not body.get("name"):
                    return self.send(400, {"error": "name required"})
                item = next((x for x in services if x["guid"] == body.get("guid")), None)
                if self.command == "POST" or item is None:
                    item = {"guid": str(uuid.uuid4()), "code": body.get("code") or str(len(services) + 1),
                            "createDate": "2026-01-01T00:00:00", "status": "ACTIVE"}
                    services.append(item)
                item["additionalServiceTypeName"] = body["name"]
                item["dimensionsUnit"] = body.get("dimensionsUnit") or {"isOkeiUnit": False}
                return self.send(200, {"guid": item["guid"]})
        if "nextHierarchyCode" in path or "next/hierarchy" in path.lower():
            with state["lock"]:
                return self.send(200, str(len(state["services"]) + 1), "text/plain;charset=UTF-8")
        sys.stderr.write("NOT HANDLED %s %s %s\n" % (self.command, self.path, json.dumps(body, ensure_ascii=False)[:300]))
        return self.send(404, {"error": "not found"})


def main():
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 18094
    if len(sys.argv) > 2:
        state["logdir"] = sys.argv[2]
        os.makedirs(state["logdir"], exist_ok=True)
    server = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    print("GIS portal stand-in on 127.0.0.1:%d" % port, flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
