# Stand-in for a *.gkh-khv.ru management-firm site as 009's Form_gkhkhv reads it: the house list (POST view=lhomes),
# and per house the tabs "Общая информация по дому" (report picker, then the report by homerefhead), "Содержание общего
# имущества МКД" and "Начисления и оплаты" (each body opens with a one-cell heading row) for the period posted
# (month1/year1 .. month2/year2), and "Финансовый результат" (report picker, then the report in the dv-soyz layout:
# income and works sections, the works with named and numbered rows). Sums follow from the monthly amounts below and the
# months of the period.
import html

HOUSES = {
    501: dict(street="ул. Лесная", number="1", wear="35", areas=("3120", "2900", "220"), flats=("78", "70", "8"), contract="12",
              start="01.01.2020", info=[("Кадастровый номер", "27:23:0010214:15"), ("Серия и тип постройки", "1-464"),
                                        ("Год постройки", "01.01.1975"), ("Этажность", "5"), ("Процент износа", "36"),
                                        ("Количество квартир", "78"), ("Площадь жилых помещений", "3120"),
                                        ("Площадь нежилых помещений", "110"),
                                        ("Площадь помещений, входящих в состав общего имущества", "220"),
                                        ("Площадь земельного участка", "4100"), ("Уровень благоустройства", "Благоустроенный")],
              works=[("Уборка лестничных клеток", 1000), ("Содержание придомовой территории", 800), ("Ремонт дворовой территории", 300),
                     ("Благоустройство придомовой территории и жилых зданий", 200)],
              payments=[("Содержание и ремонт жилья", 60000, 57000), ("Вывоз мусора", 9000, 8500)]),
    502: dict(street="ул. Садовая", number="2", wear="20", areas=("2480", "2480", "0"), flats=("60", "60", "0"), contract="15",
              start="01.06.2021", info=[("Кадастровый номер", "27:23:0010214:16"), ("Серия и тип постройки", "Индивидуальный"),
                                        ("Год постройки", "01.01.1990"), ("Этажность", "9"), ("Процент износа", "20"),
                                        ("Количество квартир", "60"), ("Площадь жилых помещений", "2480"),
                                        ("Площадь нежилых помещений", "0"),
                                        ("Площадь помещений, входящих в состав общего имущества", "300"),
                                        ("Площадь земельного участка", "3500"), ("Уровень благоустройства", "Благоустроенный")],
              works=[("Уборка лестничных клеток", 700), ("Обслуживание лифтов", 1500)],
              payments=[("Содержание и ремонт жилья", 48000, 47000)]),
}
TABS = [("homeinfo", "Общая информация по дому"), ("homework", "Содержание общего имущества МКД"), ("homepay", "Начисления и оплаты"),
        ("homefr", "Финансовый результат")]
# The finance report of every house: (number, name, population, subsidies, total) and (number, name, unit, volume).
INCOMES = [("1.", "Начислено", "720000", "0", "720000"), ("2.", "Оплачено", "684000", "0", "684000")]
WORKS = [("I.", "Содержание общего имущества", "", ""), ("1.", "Уборка лестничных клеток", "м2", "3120"),
         ("2.", "Вывоз мусора", "м3", "410"), ("II.", "Текущий ремонт", "", "")]


def e(text):
    return html.escape(str(text), quote=False)


def months(form):
    """Months of the posted period, both ends counted."""
    y1, m1, y2, m2 = (int(form[k][0]) for k in ("year1", "month1", "year2", "month2"))
    return max(0, (y2 - y1) * 12 + m2 - m1 + 1), "%02d.%d - %02d.%d" % (m1, y1, m2, y2)


def house_list():
    rows = ""
    for i, h in HOUSES.items():
        numbers = "".join("<td>%s</td>" % n for n in h["areas"] + h["flats"])
        links = "".join('<a href="/index.php?option=com_auto&view=%s&id=%d"><img src="/i/%s.png" title="%s"></a>' % (v, i, v, t) for v, t in TABS)
        rows += ("<tr><td>%s</td><td>%s</td><td>%s</td><td><table><tr>%s</tr></table></td><td>%s</td><td>%s</td><td>%s</td></tr>"
                 % (e(h["street"]), e(h["number"]), h["wear"], numbers, e(h["contract"]), h["start"], links))
    return ('<html><body><table class="adminlist"><thead><tr><th>Улица</th><th>Дом</th><th>%% износа</th><th>Площадь / квартиры</th>'
            '<th>№ дог. упр.</th><th>Начало действия дог. упр.</th><th></th></tr></thead>%s</table></body></html>' % rows)


def info(house, form):
    h = HOUSES[house]
    if "homerefhead" not in form:
        return ('<html><body><form><select name="homerefhead" id="homerefhead"><option>выберите другой отчет</option>'
                '<option value="homerefhead%d.html">%s</option></select></form></body></html>' % (house, h["start"]))
    rows = "".join("<tr><td>%s</td><td>%s</td></tr>" % (e(k), e(v)) for k, v in h["info"])
    return ("<html><body><table><tr><td>Общая информация по дому</td><td></td></tr><tr><td>%s, %s</td><td></td></tr>%s"
            "<tr><td>Страница 1 из 1</td><td></td></tr></table></body></html>" % (e(h["street"]), e(h["number"]), rows))


def works(house, form):
    count, period = months(form)
    items = [(name, cost * count) for name, cost in HOUSES[house]["works"]]
    total = sum(s for _, s in items)
    rows = "".join("<tr><td>%s</td><td>%d</td></tr>" % (e(n), s) for n, s in items)
    return ('<html><body><table class="adminlist"><thead><tr><th colspan="2">Работы по содержанию общего имущества за период %s на сумму %d, руб.</th></tr>'
            '<tr><th>Наименование работ</th><th>Сумма, руб.</th></tr></thead><tr><td colspan="2">Содержание</td></tr>%s'
            '<tr><td>Итого по статье содержание</td><td>%d</td></tr></table></body></html>' % (period, total, rows, total))


def payments(house, form):
    count, period = months(form)
    items = [(name, charged * count, paid * count) for name, charged, paid in HOUSES[house]["payments"]]
    columns = ["Услуга", "Тариф", "Долг на начало", "Начислено за период", "Перерасчёт", "Льготы", "Начислено", "Оплачено"]

    def cells(tag, values):
        return "".join("<%s>%s</%s>" % (tag, e(v), tag) for v in values)
    total = ["Итого", "", "", "", "", "", sum(c for _, c, _ in items), sum(p for _, _, p in items)]
    rows = "".join("<tr>%s</tr>" % cells("td", [n, "", "0", c, "0", "0", c, p]) for n, c, p in items)
    return ('<html><body><table class="adminlist"><thead><tr><th colspan="8">Начисления и оплаты за период %s</th></tr><tr>%s</tr><tr>%s</tr></thead>'
            '<tr><td colspan="8">Жилищные услуги</td></tr>%s</table></body></html>'
            % (period, cells("th", total), cells("th", columns), rows))


def finance(house, form):
    if "homerefhead" not in form:
        return ('<html><body><form><select name="homerefhead" id="homerefhead"><option>выберите другой отчет</option>\r\n\t'
                '<option value="homerefdvhead%d.html">15.03.2024</option>\r\n\t</select></form></body></html>' % house)

    def rows(items):
        return "".join("<tr>%s</tr>" % "".join("<td>%s</td>" % e(v) for v in item) for item in items)
    return ('<html><body><table style="table-layout: fixed;"><tr><td>ДОХОДЫ:</td></tr>%s%s<tr><td>ВЫПОЛНЕНИЕ РАБОТ:</td></tr>%s%s'
            '</table></body></html>' % (rows([("№", "Статья", "Население", "Субсидии", "Всего")]), rows(INCOMES),
                                        rows([("№", "Наименование работ", "Ед. изм.", "Объём")]), rows(WORKS)))


def answer(path, query, form):
    view = query.get("view", [""])[0]
    house = int(query["id"][0]) if query.get("id", [""])[0].isdigit() else None
    if not view and form.get("view") == ["lhomes"]:
        return 200, "text/html", house_list()
    if house in HOUSES and view == "homeinfo":
        return 200, "text/html", info(house, form)
    if house in HOUSES and view == "homefr":
        return 200, "text/html", finance(house, form)
    if house in HOUSES and view in ("homework", "homepay") and "year1" in form:
        return 200, "text/html", (works if view == "homework" else payments)(house, form)
    return 404, "text/html", "<html><body>Страница не найдена</body></html>"
