#!/usr/bin/env python3
# Stand-in for the Reforma GKH SOAP API (SOAP 1.1, document/literal) that 013's ReformaGkhApiClient calls: answers
# GetReportingPeriodList, SetRequestForSubmit, GetCompanyProfile988, GetHouseListByPage, GetHouseProfile988,
# GetFileByID, SetCompanyProfile988, SetHouseProfile988 and SetUploadFile from its own data (data.xml beside it).
# Every request carries the client's Login header (login, password of data.xml's user). What a Set* call sends is kept
# (in memory) and returned by the matching Get*; an unknown account, INN, period, house or file gets a SOAP fault
# whose detail holds code, name and description. Each call is printed: operation, what was asked, what was answered.
# Usage: python3 reforma_api.py [port=18095] [data.xml]
import copy, math, os, sys, threading
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

ENV = "http://schemas.xmlsoap.org/soap/envelope/"
NS = "https://api.reformagkh.ru/api_document_literal"
PAGE = 2  # houses on a page of GetHouseListByPage
ET.register_namespace("soap", ENV)
ET.register_namespace("r", NS)

PORT = int(sys.argv[1]) if len(sys.argv) > 1 else 18095
DATA = ET.parse(sys.argv[2] if len(sys.argv) > 2 else os.path.join(os.path.dirname(os.path.abspath(__file__)), "data.xml")).getroot()
saved = {}  # (profile, key, period) -> profile element a Set* call sent
lock = threading.Lock()


def q(name):
    return "{%s}%s" % (NS, name)


class Fault(Exception):
    pass


def find(tag, field, value, missing):
    for el in DATA.findall(q(tag)):
        if el.findtext(q(field)) == value:
            return el
    raise Fault("NOT_FOUND", missing, "%s=%s" % (field, value))


def sub(parent, name, *children, text=None):
    el = ET.SubElement(parent, q(name))
    el.extend(copy.deepcopy(c) for c in children)
    el.text = text
    return el


def period(req):
    el = find("ReportingPeriod", "id", req.findtext(q("reporting_period_id")), "Отчётный период не найден")
    return el.findtext(q("id"))


def profile(kind, owner, key, per):
    """The profile a Set* call stored for this period, else the one of the data."""
    stored = saved.get((kind, key, per))
    return stored if stored is not None else owner.find(q(kind))


def keep(kind, key, per, data):
    data.tag = q(kind)
    saved[(kind, key, per)] = data


def GetReportingPeriodList(req, res):
    sub(res, "GetReportingPeriodListResult", *DATA.findall(q("ReportingPeriod")))


def SetRequestForSubmit(req, res):
    result = sub(res, "SetRequestForSubmitResult")
    for inn in req.findall(q("inns") + "/*"):
        find("company", "inn", inn.text, "Организация не найдена")
        sub(result, "SetRequestForSubmitInnStatus")


def GetCompanyProfile988(req, res):
    inn = req.findtext(q("inn"))
    company, per = find("company", "inn", inn, "Организация не найдена"), period(req)
    result = sub(res, "GetCompanyProfile988Result", *[c for c in company if c.tag != q("company_profile_data")])
    sub(result, "company_profile_data", *profile("company_profile_data", company, inn, per))


def SetCompanyProfile988(req, res):
    inn = req.findtext(q("inn"))
    find("company", "inn", inn, "Организация не найдена")
    keep("company_profile_data", inn, period(req), req.find(q("data")))


def GetHouseListByPage(req, res):
    inn = req.findtext(q("inn"))
    find("company", "inn", inn, "Организация не найдена")
    houses = [h for h in DATA.findall(q("house")) if h.findtext(q("inn")) == inn]
    page = int(req.findtext(q("page_number")))
    result = sub(res, "GetHouseListByPageResult")
    sub(result, "page_count", text=str(max(1, math.ceil(len(houses) / PAGE))))
    items = sub(result, "data")
    for h in houses[(page - 1) * PAGE:page * PAGE]:
        sub(items, "HouseData", h.find(q("house_id")), h.find(q("full_address")))


def GetHouseProfile988(req, res):
    house_id = req.findtext(q("house_id"))
    house, per = find("house", "house_id", house_id, "Дом не найден"), period(req)
    result = sub(res, "GetHouseProfile988Result", *[c for c in house if c.tag != q("house_profile_data")])
    sub(result, "house_profile_data", *profile("house_profile_data", house, house_id, per))


def SetHouseProfile988(req, res):
    house_id = req.findtext(q("house_id"))
    find("house", "house_id", house_id, "Дом не найден")
    keep("house_profile_data", house_id, period(req), req.find(q("data")))


def GetFileByID(req, res):
    f = find("file", "id", req.findtext(q("file_id")), "Файл не найден")
    sub(res, "GetFileByIDResult", f.find(q("name")), f.find(q("data")))


def SetUploadFile(req, res):
    f = req.find(q("file_object"))
    new_id = ET.Element(q("id"))
    new_id.text = str(1 + max(int(x.findtext(q("id"))) for x in DATA.findall(q("file"))))
    sub(DATA, "file", new_id, f.find(q("name")), f.find(q("data")))
    sub(res, "SetUploadFileResult", new_id)


OPERATIONS = {f.__name__: f for f in (GetReportingPeriodList, SetRequestForSubmit, GetCompanyProfile988,
    SetCompanyProfile988, GetHouseListByPage, GetHouseProfile988, SetHouseProfile988, GetFileByID, SetUploadFile)}


def answer(body):
    envelope = ET.fromstring(body)
    req = envelope.find("{%s}Body" % ENV)[0]
    name = req.tag.split("}")[1]
    user = DATA.find(q("user"))
    login = envelope.find("{%s}Header/%s" % (ENV, q("Login")))
    if login is None or [login.findtext(q(f)) for f in ("login", "password")] != [user.findtext(q(f)) for f in ("login", "password")]:
        raise Fault("AUTH", "Ошибка авторизации", "Неверный логин или пароль")
    if name not in OPERATIONS:
        raise Fault("NOT_SUPPORTED", "Метод не поддерживается", name)
    res = ET.Element(q(name + "Response"))
    with lock:
        OPERATIONS[name](req, res)
    return res


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        envelope = ET.Element("{%s}Envelope" % ENV)
        content = ET.SubElement(envelope, "{%s}Body" % ENV)
        status = 200
        try:
            content.append(answer(body))
        except Fault as f:
            status = 500
            fault = ET.SubElement(content, "{%s}Fault" % ENV)
            ET.SubElement(fault, "faultcode").text = "soap:Server"
            ET.SubElement(fault, "faultstring").text = f.args[1]
            detail = ET.SubElement(fault, "detail")
            for field, text in zip(("code", "name", "description"), f.args):
                sub(detail, field, text=text)
        reply = ET.tostring(envelope, encoding="utf-8")
        print("<<", body.decode("utf-8"), "\n>>", status, reply.decode("utf-8"), flush=True)
        self.send_response(status)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(reply)))
        self.end_headers()
        self.wfile.write(reply)

    def log_message(self, *args):
        pass


if __name__ == "__main__":
    print("Reforma API stand-in on 127.0.0.1:%d" % PORT, flush=True)
    ThreadingHTTPServer(("127.0.0.1", PORT), Handler).serve_forever()
