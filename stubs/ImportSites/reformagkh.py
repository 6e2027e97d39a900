# Stand-in for the reformagkh.ru pages that 009's Form_reformagkh (organisation profile, financial indicators, house
# list, house passport / management / finance tabs, linked files) and Form_reformagkh_org (region tree, district and
# organisation lists) read. The pages are built from the small data below, in the markup the parsers take apart.
import html

FIRMS = {
    7701: dict(short="ООО УК Лесная", full="Общество с ограниченной ответственностью Управляющая компания Лесная",
               form="Общество с ограниченной ответственностью", fio="Петров Павел Сергеевич", inn="2721170034",
               ogrn="1092721000345", address="680000, г. Хабаровск, ул. Лесная, д. 1", post="680000, г. Хабаровск, а/я 15",
               hours="пн-пт 9:00-18:00", disp_address="г. Хабаровск, ул. Лесная, д. 1", disp_phone="(4212) 55-10-01",
               disp_hours="круглосуточно", phone="(4212) 55-10-00", fax="(4212) 55-10-02", email="uk-les@mail.example",
               site="uk-les.example", share_rf="0", share_mun="0", staff="24", staff_admin="4", staff_eng="5",
               staff_work="15", sro="Не является членом", income="1830000", expense="1760000", debt="210000",
               debts=["90000", "60000", "30000", "10000", "20000", "5000", "0", "40000", "5000"],
               report="Бухгалтерский баланс 2024.pdf", houses=[101, 102], region=2711),
    7702: dict(short="ООО УК Садовая", full="Общество с ограниченной ответственностью Управляющая компания Садовая",
               form="Общество с ограниченной ответственностью", fio="Смирнова Анна Викторовна", inn="2722104568",
               ogrn="1112722000456", address="680030, г. Хабаровск, ул. Садовая, д. 8", post="680030, г. Хабаровск, ул. Садовая, д. 8",
               hours="пн-пт 8:00-17:00", disp_address="г. Хабаровск, ул. Садовая, д. 8", disp_phone="(4212) 40-20-01",
               disp_hours="круглосуточно", phone="(4212) 40-20-00", fax="", email="sad@mail.example", site="",
               share_rf="0", share_mun="0", staff="9", staff_admin="2", staff_eng="2", staff_work="5", sro="",
               income="640000", expense="600000", debt="0", debts=["0"] * 9, report=None, houses=[], region=2720),
    # A new organisation whose profile the site shows with its name and INN only.
    7703: dict(short="ТСЖ Новое", inn="2723009876", houses=[], region=None),
}

HOUSES = {
    101: dict(address="г. Хабаровск, ул. Лесная, д. 1", series="1-464", year="1975", commis="1976", type="Многоквартирный дом",
              fund="На специальном счете", floors=("5", "5"), entrances="4", lifts="0", energy="C",
              rooms=("80", "78", "2"), area=("3450", "3120", "110", "220"), land=("4100", "150"), cadastre="27:23:0010214:15",
              playground="Имеется", sport="Не имеется", facade="Оштукатуренный", roof=("Плоская", "Рулонная"),
              manage_start="01.01.2020", contract="12 от 01.12.2019", heating="Центральное", income="980000",
              charged=("1010000", "610000", "250000", "150000"), received=("995000", "960000", "0", "0", "25000", "10000"),
              start=("15000", "40000", "120000"), end=("12000", "45000", "135000")),
    102: dict(address="г. Хабаровск, ул. Лесная, д. 3", series="Индивидуальный", year="1988", commis="1989", type="Многоквартирный дом",
              fund="На счете регионального оператора", floors=("9", "9"), entrances="2", lifts="2", energy="B",
              rooms=("72", "72", "0"), area=("4010", "3890", "0", "120"), land=("3500", "80"), cadastre="27:23:0010214:16",
              playground="Имеется", sport="Имеется", facade="Облицованный плиткой", roof=("Скатная", "Из металлических листов"),
              manage_start="01.03.2021", contract="3 от 15.02.2021", heating="Центральное", income="820000",
              charged=("840000", "500000", "200000", "140000"), received=("800000", "780000", "0", "0", "20000", "0"),
              start=("8000", "15000", "60000"), end=("9000", "18000", "100000")),
}

# The region tree: okrug -> districts (expandable ones hold settlements) -> organisation lists.
OKRUGS = [(2700, "Хабаровский край", True), (7900, "Еврейская автономная область", False)]
DISTRICTS = {2700: [(2710, "Хабаровский район", [(2711, "Сельское поселение Мичуринское")]), (2720, "г. Хабаровск", None)]}


def e(text):
    return html.escape(str(text), quote=False)


def pair(header, value):
    return '<tr class="left"><td>%s</td></tr><tr><td></td><td>%s</td></tr>' % (e(header), e(value))


def group(header, rows, value=None):
    if value is None:
        return '<tr><td class="colspan"><span>%s</span><table>%s</table></td></tr>' % (e(header), "".join(rows))
    return ('<tr><td class="colspan"><table><tr><td>%s</td></tr><tr><td>%s</td></tr></table><table>%s</table></td></tr>'
            % (e(header), e(value), "".join(rows)))


def grid(header, columns, rows):
    """A value shown in a modal table; a cell (text, href) carries a link."""
    def cell(c):
        return '<td><a href="%s">%s</a></td>' % (c[1], e(c[0])) if isinstance(c, tuple) else "<td>%s</td>" % e(c)
    body = "".join("<tr>%s</tr>" % "".join(cell(c) for c in r) for r in rows)
    head = "".join("<td>%s</td>" % e(c) for c in columns)
    return ('<tr class="left"><td>%s</td></tr><tr><td></td><td><div class="modal"><div class="modal_body">'
            '<table><tr>%s</tr></table><table>%s</table></div></div></td></tr>' % (e(header), head, body))


def files(header, links):
    items = "".join('<li><a href="%s">%s</a></li>' % (href, e(name)) for name, href in links)
    return '<tr class="left"><td>%s</td></tr><tr><td><ol>%s</ol></td><td></td></tr>' % (e(header), items)


def tab(tab_id, rows):
    return '<div id="%s"><table>%s</table></div>' % (tab_id, "".join(rows))


def block(tab_id, firm, rows):
    """A tab of the house pages: one block per managing organisation."""
    inner = '<div><table>%s</table></div>' % "".join(rows) if rows else ""
    return ('<div id="%s"><div class="grid"><table><tr><td><div id="left">%s</div><div id="left">управление домом</div></td></tr>'
            '<tr><td>%s</td></tr></table></div></div>' % (tab_id, e(firm), inner))


def page(title, body):
    return "<html><head><title>%s</title></head><body><h1><span class=\"loc_name\">%s</span></h1>%s</body></html>" % (e(title), e(title), body)


def rows_of(firm, fields):
    """Rows of the fields the organisation has: the site leaves out what is not filled in."""
    return [make() for key, make in fields if key in firm]


def profile(firm_id):
    f = FIRMS[firm_id]
    general = rows_of(f, [
        ("full", lambda: pair("Фирменное наименование юридического лица (согласно уставу организации)", f["full"])),
        ("short", lambda: pair("Сокращенное наименование", f["short"])),
        ("form", lambda: pair("Организационно-правовая форма", f["form"])),
        ("fio", lambda: pair("ФИО руководителя", f["fio"])),
        ("inn", lambda: pair("Идентификационный номер налогоплательщика (ИНН)", f["inn"])),
        ("ogrn", lambda: pair("Основной государственный регистрационный номер / основной государственный регистрационный номер индивидуального предпринимателя (ОГРН/ ОГРНИП)", f["ogrn"])),
        ("address", lambda: pair("Место государственной регистрации юридического лица (адрес юридического лица)", f["address"])),
        ("address", lambda: pair("Адрес фактического местонахождения органов управления", f["address"])),
        ("post", lambda: pair("Почтовый адрес", f["post"])),
        ("hours", lambda: pair("Режим работы, в т. ч. часы личного приема граждан", f["hours"])),
        ("disp_address", lambda: group("Сведения о работе диспетчерской службы:", [
            pair("Адрес диспетчерской службы", f["disp_address"]),
            pair("Контактные телефоны диспетчерской службы", f["disp_phone"]),
            pair("Режим работы диспетчерской службы", f["disp_hours"])])),
        ("phone", lambda: pair("Контактные телефоны", f["phone"])),
        ("fax", lambda: pair("Факс", f["fax"])),
        ("email", lambda: pair("Адрес электронной почты (при наличии)", f["email"])),
        ("site", lambda: pair("Официальный сайт в сети Интернет (при наличии)", f["site"])),
        ("share_rf", lambda: pair("Доля участия субъекта Российской Федерации в уставном капитале организации", f["share_rf"])),
        ("share_mun", lambda: pair("Доля участия муниципального образования в уставном капитале организации", f["share_mun"])),
        ("houses", lambda: pair("Количество домов, находящихся в управлении , ед.", len(f["houses"]))),
        ("houses", lambda: pair("Площадь домов, находящихся в управлении, кв. м", area(f))),
        ("staff", lambda: group("Штатная численность (определяется по количеству заключенных трудовых договоров), в т .ч. административный персонал, инженеры, рабочие, чел.", [
            pair("Штатная численность административного персонала, чел.", f["staff_admin"]),
            pair("Штатная численность инженеров, чел.", f["staff_eng"]),
            pair("Штатная численность рабочих, чел.", f["staff_work"])], f["staff"])),
        ("sro", lambda: pair("Сведения о членстве управляющей организации, товарищества или кооператива в саморегулируемой организации.", f["sro"])),
    ])
    return page(f["short"], tab("tab2-subtab1", general) + tab("tab2-subtab2", []) + tab("tab2-subtab4", []))


def area(f):
    return "%d" % sum(int(HOUSES[h]["area"][0]) for h in f["houses"])


def indicators(firm_id):
    f = FIRMS[firm_id]
    kinds = ["по тепловой энергии", "по тепловой энергии для нужд отопления", "по тепловой энергии для нужд горячего водоснабжения",
             "по горячей воде", "по холодной воде", "по водоотведению", "по поставке газа", "по электрической энергии",
             "по прочим ресурсам (услугам)"]
    rows = rows_of(f, [
        ("income", lambda: pair("Дата начала отчетного периода", "01.01.2024")),
        ("income", lambda: pair("Дата конца отчетного периода", "31.12.2024")),
        ("income", lambda: pair("Сведения о доходах, полученных за оказание услуг по управлению многоквартирными домами (по данным раздельного учета доходов и расходов), руб.", f["income"])),
        ("expense", lambda: pair("Сведения о расходах, понесенных в связи с оказанием услуг по управлению многоквартирными домами (по данным раздельного учета доходов и расходов), руб.", f["expense"])),
        ("debt", lambda: group("Общая задолженность управляющей организации (индивидуального предпринимателя) перед ресурсоснабжающими организациями за коммунальные ресурсы, руб.",
                               [pair("Общая задолженность %s, руб." % k, v) for k, v in zip(kinds, f["debts"])], f["debt"])),
        ("report", lambda: files("Годовая бухгалтерская отчетность", [(f["report"], "/download/firm-%d-report.pdf" % firm_id)] if f["report"] else [])),
    ])
    return '<html><body><div><table class="col_list">%s</table></div></body></html>' % "".join(rows)


def house_list(firm_id):
    f = FIRMS[firm_id]
    rows = "".join('<tr><td><a href="/myhouse/profile/view/%d/">%s</a></td><td>%s</td></tr>' % (h, e(HOUSES[h]["address"]), HOUSES[h]["area"][0])
                   for h in f["houses"])
    return page(f["short"], "<table><thead><tr><th>Адрес</th><th>Площадь</th></tr></thead><tbody>%s</tbody></table>" % rows)


def firm_of(house_id):
    return next(f for f in FIRMS.values() if house_id in f["houses"])


def house_view(house_id):
    h = HOUSES[house_id]
    head = '<div class="house_info clearfix"><div class="upper_text"><table><tr><td>Адрес</td><td>%s</td></tr></table></div></div>' % e(h["address"])
    general = [
        pair("Год постройки", h["year"]), pair("Год ввода дома в эксплуатацию", h["commis"]),
        pair("Серия, тип постройки здания", h["series"]), pair("Тип дома", h["type"]),
        pair("Способ формирования фонда капитального ремонта", h["fund"]),
        group("Количество этажей:", [pair("наибольшее, ед.", h["floors"][0]), pair("наименьшее, ед.", h["floors"][1])]),
        pair("Количество подъездов, ед.", h["entrances"]), pair("Количество лифтов, ед.", h["lifts"]),
        pair("Класс энергетической эффективности", h["energy"]),
        group("Количество помещений, в том числе:", [pair("жилых, ед.", h["rooms"][1]), pair("нежилых, ед.", h["rooms"][2])], h["rooms"][0]),
        group("Общая площадь дома, в том числе, кв.м:", [
            pair("общая площадь жилых помещений, кв.м", h["area"][1]), pair("общая площадь нежилых помещений, кв.м", h["area"][2]),
            pair("общая площадь помещений, входящих в состав общего имущества, кв.м", h["area"][3])], h["area"][0]),
        group("Общие сведения о земельном участке, на котором расположен многоквартирный дом:", [
            pair("площадь земельного участка, входящего в состав общего имущества в многоквартирном доме, кв.м", h["land"][0]),
            pair("площадь парковки в границах земельного участка, кв.м", h["land"][1])]),
        grid("Кадастровый номер", ["Кадастровый номер"], [[h["cadastre"]]]),
        group("Элементы благоустройства:", [pair("детская площадка", h["playground"]), pair("спортивная площадка", h["sport"]),
                                            pair("другое", "")]),
        pair("Дополнительная информация", ""),
    ]
    construction = [
        group("Фундамент", [pair("Тип фундамента", "Ленточный")]),
        group("Стены и перекрытия", [pair("Тип перекрытий", "Железобетонные"), pair("Материал несущих стен", "Панельные")]),
        group("Подвал", [pair("Площадь подвала по полу, кв.м", "320")]),
        group("Мусоропроводы", [pair("Тип мусоропровода", "Отсутствует"), pair("Количество мусоропроводов, ед.", "0")]),
        grid("Фасады", ["Тип фасада"], [[h["facade"]]]),
        grid("Крыши", ["Тип крыши", "Тип кровли"], [list(h["roof"])]),
        grid("Иное оборудование / конструктивный элемент", ["Вид оборудования / конструктивного элемента",
                                                          "Описание дополнительного оборудования / конструктивного элемента"], []),
    ]
    systems = [group("Система электроснабжения", [pair("Тип системы электроснабжения", "Центральное"), pair("Количество вводов в дом, ед.", "1")]),
               group("Система теплоснабжения", [pair("Тип системы теплоснабжения", h["heating"])]),
               group("Система горячего водоснабжения", [pair("Тип системы горячего водоснабжения", "Центральное (открытая система)")]),
               group("Система холодного водоснабжения", [pair("Тип системы холодного водоснабжения", "Центральное")]),
               group("Система водоотведения", [pair("Тип системы водоотведения", "Центральное"), pair("Объем выгребных ям, куб. м.", "")]),
               group("Система газоснабжения", [pair("Тип системы газоснабжения", "Отсутствует")]),
               group("Система вентиляции", [pair("Тип системы вентиляции", "Приточно-вытяжная вентиляция")]),
               group("Система пожаротушения", [pair("Тип системы пожаротушения", "Отсутствует")]),
               group("Система водостоков", [pair("Тип системы водостоков", "Наружные водостоки")])]
    meters = [grid("Вид коммунальной услуги", ["Вид коммунальной услуги", "Наличие прибора учета", "Единица измерения",
                                                "Дата ввода в эксплуатацию"], [])]
    body = (head + tab("tab1-subtab1", general) + tab("tab1-subtab2", construction) + tab("tab1-subtab3", systems)
            + tab("tab1-subtab4", []) + tab("tab1-subtab5", meters))
    return page(h["address"], body)


def house_management(house_id):
    h, firm = HOUSES[house_id], firm_of(house_id)["short"]
    manager = [
        pair("Дата начала управления", h["manage_start"]), pair("Основание управления", "Договор управления"),
        group("Документ, подтверждающий выбранный способ управления:", [
            pair("Наименование документа", "Протокол общего собрания собственников"), pair("Дата и номер документа", h["contract"])]),
        group("Договор управления:", [pair("Дата заключения договора управления", h["manage_start"])]),
        grid("Копия договора управления", ["Наименование файла", "Дата загрузки"],
             [["Договор управления", ("Скачать", "/download/contract-%d.pdf?v=1" % house_id)]]),
    ]
    body = block("tab1-subtab1", firm, manager) + "".join('<div id="tab1-subtab%d"></div>' % i for i in range(2, 6))
    return page(h["address"], body)


def house_finance(house_id):
    h, firm = HOUSES[house_id], firm_of(house_id)["short"]
    c, r, s, n = h["charged"], h["received"], h["start"], h["end"]
    report = [
        pair("Авансовые платежи потребителей (на начало периода), руб.", s[0]),
        pair("Переходящие остатки денежных средств (на начало периода), руб.", s[1]),
        pair("Задолженность потребителей (на начало периода), руб.", s[2]),
        group("Начислено за услуги (работы) по содержанию и текущему ремонту, в том числе:", [
            pair("за содержание дома, руб.", c[1]), pair("за текущий ремонт, руб.", c[2]), pair("за услуги управления, руб.", c[3])], c[0]),
        group("Получено денежных средств, в том числе:", [
            pair("денежных средств от собственников/нанимателей помещений, руб.", r[1]),
            pair("целевых взносов от собственников/нанимателей помещений, руб.", r[2]), pair("субсидий, руб.", r[3]),
            pair("денежных средств от использования общего имущества, руб.", r[4]), pair("прочие поступления, руб.", r[5])], r[0]),
        pair("Всего денежных средств с учетом остатков, руб.", "%d" % (int(r[0]) + int(s[1]))),
        pair("Авансовые платежи потребителей (на конец периода), руб.", n[0]),
        pair("Переходящие остатки денежных средств (на конец периода), руб.", n[1]),
        pair("Задолженность потребителей (на конец периода), руб.", n[2]),
    ]
    body = block("tab1-subtab1", firm, report) + "".join('<div id="tab1-subtab%d"></div>' % i for i in range(2, 6))
    return page(h["address"], body)


def tree(items):
    """A col_list tree: one item in three rows; an expandable item has two icons, a disabled one a 'disable' span."""
    rows = ""
    for href, name, kind in items:
        icons = "<i></i><i></i>" if kind == "expand" else "<i></i>"
        label = '<span class="disable">нет данных</span>' if kind == "disable" else ""
        rows += '<tr><td>%s%s<a href="%s">%s</a></td></tr><tr></tr><tr></tr>' % (icons, label, href, e(name))
    return '<html><body><div class="col_list tree"><tbody>%s</tbody></div></body></html>' % rows


def organisations(region):
    rows = "".join('<tr><td><a href="/mymanager/profile/%d/">%s</a></td><td>%s</td><td>%d</td><td>%s</td></tr>'
                   % (i, e(f["short"]), e(f.get("inn", "")), len(f["houses"]), area(f)) for i, f in FIRMS.items() if f["region"] == region)
    return '<html><body><div class="grid"><table><tbody>%s</tbody></table></div></body></html>' % rows


def answer(path, query):
    """(status, content type, body) for a GET of path?query."""
    parts = [p for p in path.split("/") if p]
    number = int(parts[-1]) if parts and parts[-1].isdigit() else None
    tid = int(query.get("tid", ["0"])[0]) if query.get("tid", [""])[0].isdigit() else None
    if path == "/mymanager" and "geo" in query:
        return 200, "text/html", tree([("/mymanager?tid=%d" % i, n, "standard" if on else "disable") for i, n, on in OKRUGS])
    if path == "/mymanager" and tid in DISTRICTS:
        return 200, "text/html", tree([("/mymanager?tid=%d" % i, n, "expand") if sub else ("/mymanager/list?tid=%d" % i, n, "standard")
                                       for i, n, sub in DISTRICTS[tid]])
    if path == "/mymanager" and tid is not None:
        settlements = [s for d in DISTRICTS.values() for i, n, sub in d if i == tid for s in sub or []]
        if settlements:
            return 200, "text/html", tree([("/mymanager/list?tid=%d" % i, n, "standard") for i, n in settlements])
    if path == "/mymanager/list" and tid is not None:
        return 200, "text/html", organisations(tid)
    if parts[:3] == ["mymanager", "profile", "profile"] and number in FIRMS:
        return 200, "text/html", profile(number)
    if parts[:3] == ["mymanager", "profile", "get-financial-indicators"] and len(parts) == 5 and int(parts[3]) in FIRMS:
        return 200, "text/html", indicators(int(parts[3]))
    if parts[:2] == ["mymanager", "profile"] and len(parts) == 3 and number in FIRMS:
        return 200, "text/html", house_list(number)
    if parts[:2] == ["myhouse", "profile"] and len(parts) == 4 and number in HOUSES:
        kind = {"view": house_view, "management": house_management, "finance": house_finance}.get(parts[2])
        if kind:
            return 200, "text/html", kind(number)
    if parts[:1] == ["download"] and len(parts) == 2:
        name = parts[1]
        return 200, "application/pdf", ("%%PDF-1.4\n%% %s\n%%%%EOF\n" % name)
    return 404, "text/html", "<html><body>Страница не найдена</body></html>"
