-- Tabulka vozidel, se kterou pracuji SpravaVozidelDB (DiplomovaPrace/SpravaVozidelDB.cs)
-- i nahrada webove sluzby System.webovaSluzba.Service (stubs/webovaSluzba/Service.cs).
-- Poradi sloupcu je zavazne: SpravaVozidelDB vklada "INSERT INTO vozidla VALUES (...)" bez
-- vyctu sloupcu. Ctenari pretypovavaji x a y na double a aktivni na bool, proto DOUBLE a BOOL
-- (BIT by se vratil jako UInt64). NOT NULL, protoze NULL by pri pretypovani vyhodil vyjimku.
-- Spousti se nad databazi dp (setup.sh); IF NOT EXISTS dovoluje spustit skript opakovane.
CREATE TABLE IF NOT EXISTS vozidla (
    nazev   VARCHAR(40) NOT NULL,
    typVozu VARCHAR(40) NOT NULL,
    x       DOUBLE      NOT NULL DEFAULT 0,
    y       DOUBLE      NOT NULL DEFAULT 0,
    barva   VARCHAR(40) NOT NULL,
    aktivni BOOL        NOT NULL DEFAULT FALSE,
    PRIMARY KEY (nazev)
) ENGINE = InnoDB DEFAULT CHARSET = utf8mb4;
