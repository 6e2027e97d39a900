-- Empty parcel database of the "Сайт maps.rosreestr.ru" import (009 Form_rosreestr): each run copies it to
-- Fb\Db\rosreestr.sqlite3 and writes the parcels, their reference values and plan images there.
-- The build makes data/rosreestr_clear.sqlite3 from this script.
CREATE TABLE status (status_ID INTEGER PRIMARY KEY AUTOINCREMENT, status_name TEXT);
CREATE TABLE category (category_ID INTEGER PRIMARY KEY AUTOINCREMENT, category_name TEXT);
CREATE TABLE utilclass (utilclass_ID INTEGER PRIMARY KEY AUTOINCREMENT, utilclass_code TEXT, utilclass_name TEXT);
CREATE TABLE utilbydoc (utilbydoc_ID INTEGER PRIMARY KEY AUTOINCREMENT, utilbydoc_name TEXT);
CREATE TABLE parcel (
    parcel_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    parcel_cadnum TEXT,
    parcel_cadnum_short TEXT,
    parcel_cadcost NUMERIC,
    parcel_areavalue NUMERIC,
    parcel_datecreate DATETIME,
    parcel_dateremove DATETIME,
    parcel_yearbuilt TEXT,
    parcel_ppk TEXT,
    parcel_address_address TEXT,
    parcel_address_place_prefix TEXT,
    parcel_address_place TEXT,
    parcel_address_street_prefix TEXT,
    parcel_address_street TEXT,
    parcel_address_house TEXT,
    parcel_address_apartment TEXT,
    parcel_coord_xmin NUMERIC,
    parcel_coord_xmax NUMERIC,
    parcel_coord_ymin NUMERIC,
    parcel_coord_ymax NUMERIC,
    parcel_coord_xc NUMERIC,
    parcel_coord_yc NUMERIC,
    status_ID INTEGER REFERENCES status (status_ID),
    category_ID INTEGER REFERENCES category (category_ID),
    utilclass_ID INTEGER REFERENCES utilclass (utilclass_ID),
    utilbydoc_ID INTEGER REFERENCES utilbydoc (utilbydoc_ID));
CREATE TABLE picture (
    picture_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    picture_name TEXT,
    picture_data BLOB,
    parcel_ID INTEGER REFERENCES parcel (parcel_ID));
