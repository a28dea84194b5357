-- MuscularSystem: the atlas database as SQL text (the build runs: sqlite3 MuscularSystem.sqlite < MuscularSystem.sql).
-- Integer columns are INT so that Mono.Data.Sqlite returns Int32; every text the code casts is NOT NULL.
-- Group ids: 1 Bones, 2 Muscles, 4 Veins, 5 Arteries, 6 Nerves. Region ids: 1 Head, 2 Trunk, 3 Upper Limb, 4 Lower Limb.
-- A scene shows the models_<g>/pins_<g> rows of its group g and region, plus the bones of that region.
-- Free scenes: 1, 3, 7, 8, 13 (hard-coded in the app); the others are unlocked by the purchase.

CREATE TABLE model_groups (
	id INT PRIMARY KEY,
	name TEXT NOT NULL UNIQUE,
	it TEXT NOT NULL, fr TEXT NOT NULL, de TEXT NOT NULL, jp TEXT NOT NULL, ko TEXT NOT NULL,
	zh TEXT NOT NULL, ru TEXT NOT NULL, es TEXT NOT NULL, pt TEXT NOT NULL);

CREATE TABLE scenes (
	id INT PRIMARY KEY,
	group_id INT NOT NULL,
	region_id INT NOT NULL,
	pins_bones_enabled INT NOT NULL,
	name TEXT NOT NULL UNIQUE,
	it TEXT NOT NULL, fr TEXT NOT NULL, de TEXT NOT NULL, jp TEXT NOT NULL, ko TEXT NOT NULL,
	zh TEXT NOT NULL, ru TEXT NOT NULL, es TEXT NOT NULL, pt TEXT NOT NULL);

CREATE TABLE pov (
	id INT PRIMARY KEY,
	scene_id INT NOT NULL,
	en TEXT NOT NULL,
	it TEXT NOT NULL, fr TEXT NOT NULL, de TEXT NOT NULL, jp TEXT NOT NULL, ko TEXT NOT NULL,
	zh TEXT NOT NULL, ru TEXT NOT NULL, es TEXT NOT NULL, pt TEXT NOT NULL);

CREATE TABLE models_bones (
	id INT PRIMARY KEY, group_id INT NOT NULL, region_id INT NOT NULL,
	en TEXT NOT NULL, it TEXT NOT NULL, fr TEXT NOT NULL, de TEXT NOT NULL, jp TEXT NOT NULL, ko TEXT NOT NULL,
	zh TEXT NOT NULL, ru TEXT NOT NULL, es TEXT NOT NULL, pt TEXT NOT NULL, latin TEXT NOT NULL);
CREATE TABLE models_muscles (
	id INT PRIMARY KEY, group_id INT NOT NULL, region_id INT NOT NULL,
	en TEXT NOT NULL, it TEXT NOT NULL, fr TEXT NOT NULL, de TEXT NOT NULL, jp TEXT NOT NULL, ko TEXT NOT NULL,
	zh TEXT NOT NULL, ru TEXT NOT NULL, es TEXT NOT NULL, pt TEXT NOT NULL, latin TEXT NOT NULL,
	origin TEXT NOT NULL, insertion TEXT NOT NULL, innervation TEXT NOT NULL, blood_supply TEXT NOT NULL, action TEXT NOT NULL);
CREATE TABLE models_nerves (
	id INT PRIMARY KEY, group_id INT NOT NULL, region_id INT NOT NULL,
	en TEXT NOT NULL, it TEXT NOT NULL, fr TEXT NOT NULL, de TEXT NOT NULL, jp TEXT NOT NULL, ko TEXT NOT NULL,
	zh TEXT NOT NULL, ru TEXT NOT NULL, es TEXT NOT NULL, pt TEXT NOT NULL, latin TEXT NOT NULL);
CREATE TABLE models_veins (
	id INT PRIMARY KEY, group_id INT NOT NULL, region_id INT NOT NULL,
	en TEXT NOT NULL, it TEXT NOT NULL, fr TEXT NOT NULL, de TEXT NOT NULL, jp TEXT NOT NULL, ko TEXT NOT NULL,
	zh TEXT NOT NULL, ru TEXT NOT NULL, es TEXT NOT NULL, pt TEXT NOT NULL, latin TEXT NOT NULL);
CREATE TABLE models_arteries (
	id INT PRIMARY KEY, group_id INT NOT NULL, region_id INT NOT NULL,
	en TEXT NOT NULL, it TEXT NOT NULL, fr TEXT NOT NULL, de TEXT NOT NULL, jp TEXT NOT NULL, ko TEXT NOT NULL,
	zh TEXT NOT NULL, ru TEXT NOT NULL, es TEXT NOT NULL, pt TEXT NOT NULL, latin TEXT NOT NULL);

CREATE TABLE pins_bones (
	id INT PRIMARY KEY, region_id INT NOT NULL,
	en TEXT NOT NULL, it TEXT NOT NULL, fr TEXT NOT NULL, de TEXT NOT NULL, jp TEXT NOT NULL, ko TEXT NOT NULL,
	zh TEXT NOT NULL, ru TEXT NOT NULL, es TEXT NOT NULL, pt TEXT NOT NULL, latin TEXT NOT NULL);
CREATE TABLE pins_muscles (
	id INT PRIMARY KEY, region_id INT NOT NULL,
	en TEXT NOT NULL, it TEXT NOT NULL, fr TEXT NOT NULL, de TEXT NOT NULL, jp TEXT NOT NULL, ko TEXT NOT NULL,
	zh TEXT NOT NULL, ru TEXT NOT NULL, es TEXT NOT NULL, pt TEXT NOT NULL, latin TEXT NOT NULL);
CREATE TABLE pins_nerves (
	id INT PRIMARY KEY, region_id INT NOT NULL,
	en TEXT NOT NULL, it TEXT NOT NULL, fr TEXT NOT NULL, de TEXT NOT NULL, jp TEXT NOT NULL, ko TEXT NOT NULL,
	zh TEXT NOT NULL, ru TEXT NOT NULL, es TEXT NOT NULL, pt TEXT NOT NULL, latin TEXT NOT NULL);
CREATE TABLE pins_veins (
	id INT PRIMARY KEY, region_id INT NOT NULL,
	en TEXT NOT NULL, it TEXT NOT NULL, fr TEXT NOT NULL, de TEXT NOT NULL, jp TEXT NOT NULL, ko TEXT NOT NULL,
	zh TEXT NOT NULL, ru TEXT NOT NULL, es TEXT NOT NULL, pt TEXT NOT NULL, latin TEXT NOT NULL);
CREATE TABLE pins_arteries (
	id INT PRIMARY KEY, region_id INT NOT NULL,
	en TEXT NOT NULL, it TEXT NOT NULL, fr TEXT NOT NULL, de TEXT NOT NULL, jp TEXT NOT NULL, ko TEXT NOT NULL,
	zh TEXT NOT NULL, ru TEXT NOT NULL, es TEXT NOT NULL, pt TEXT NOT NULL, latin TEXT NOT NULL);

-- Layer 1 = deepest; a higher number is more superficial (the "less" button hides layers above the current one).
CREATE TABLE muscles_layers (
	muscle_id INT PRIMARY KEY,
	layer INT NOT NULL);

-- type: the gallery section; only 'name' is reachable in the app.
CREATE TABLE gallery (
	id INT PRIMARY KEY, model_id INT NOT NULL, group_id INT NOT NULL, type TEXT NOT NULL,
	en TEXT NOT NULL, it TEXT NOT NULL, fr TEXT NOT NULL, de TEXT NOT NULL, jp TEXT NOT NULL, ko TEXT NOT NULL,
	zh TEXT NOT NULL, ru TEXT NOT NULL, es TEXT NOT NULL, pt TEXT NOT NULL);
-- pin_group: the pins table name without "pins_" (bones, muscles, nerves, veins, arteries).
CREATE TABLE gallery_pins (
	id INT PRIMARY KEY, pin_id INT NOT NULL, pin_group TEXT NOT NULL,
	en TEXT NOT NULL, it TEXT NOT NULL, fr TEXT NOT NULL, de TEXT NOT NULL, jp TEXT NOT NULL, ko TEXT NOT NULL,
	zh TEXT NOT NULL, ru TEXT NOT NULL, es TEXT NOT NULL, pt TEXT NOT NULL);

CREATE TABLE store (
	id INT PRIMARY KEY,
	en TEXT NOT NULL, it TEXT NOT NULL, fr TEXT NOT NULL, de TEXT NOT NULL, jp TEXT NOT NULL, ko TEXT NOT NULL,
	zh TEXT NOT NULL, ru TEXT NOT NULL, es TEXT NOT NULL, pt TEXT NOT NULL);

INSERT INTO model_groups (id, name, it, fr, de, jp, ko, zh, ru, es, pt) VALUES
	(1, 'Bones', 'Ossa', 'Os', 'Knochen', '骨', '뼈', '骨骼', 'Кости', 'Huesos', 'Ossos'),
	(2, 'Muscles', 'Muscoli', 'Muscles', 'Muskeln', '筋肉', '근육', '肌肉', 'Мышцы', 'Músculos', 'Músculos'),
	(4, 'Veins', 'Vene', 'Veines', 'Venen', '静脈', '정맥', '静脉', 'Вены', 'Venas', 'Veias'),
	(5, 'Arteries', 'Arterie', 'Artères', 'Arterien', '動脈', '동맥', '动脉', 'Артерии', 'Arterias', 'Artérias'),
	(6, 'Nerves', 'Nervi', 'Nerfs', 'Nerven', '神経', '신경', '神经', 'Нервы', 'Nervios', 'Nervos');

INSERT INTO scenes (id, group_id, region_id, pins_bones_enabled, name, it, fr, de, jp, ko, zh, ru, es, pt) VALUES
	(1, 1, 1, 1, 'Skull', 'Cranio', 'Crâne', 'Schädel', '頭蓋骨', '머리뼈', '颅骨', 'Череп', 'Cráneo', 'Crânio'),
	(2, 6, 1, 0, 'Cranial Nerves', 'Nervi cranici', 'Nerfs crâniens', 'Hirnnerven', '脳神経', '뇌신경', '脑神经', 'Черепные нервы', 'Nervios craneales', 'Nervos cranianos'),
	(3, 2, 1, 0, 'Head Muscles', 'Muscoli della testa', 'Muscles de la tête', 'Kopfmuskeln', '頭部の筋肉', '머리 근육', '头部肌肉', 'Мышцы головы', 'Músculos de la cabeza', 'Músculos da cabeça'),
	(4, 5, 2, 0, 'Thoracic Arteries', 'Arterie del torace', 'Artères du thorax', 'Arterien des Brustkorbs', '胸部の動脈', '가슴의 동맥', '胸部动脉', 'Артерии грудной клетки', 'Arterias del tórax', 'Artérias do tórax'),
	(5, 4, 3, 0, 'Upper Limb Veins', 'Vene dell''arto superiore', 'Veines du membre supérieur', 'Venen der oberen Extremität', '上肢の静脈', '팔의 정맥', '上肢静脉', 'Вены верхней конечности', 'Venas del miembro superior', 'Veias do membro superior'),
	(6, 6, 4, 0, 'Lower Limb Nerves', 'Nervi dell''arto inferiore', 'Nerfs du membre inférieur', 'Nerven der unteren Extremität', '下肢の神経', '다리의 신경', '下肢神经', 'Нервы нижней конечности', 'Nervios del miembro inferior', 'Nervos do membro inferior'),
	(7, 1, 2, 1, 'Thorax', 'Torace', 'Thorax', 'Brustkorb', '胸郭', '가슴우리', '胸廓', 'Грудная клетка', 'Tórax', 'Tórax'),
	(8, 1, 4, 1, 'Lower Limb Bones', 'Ossa dell''arto inferiore', 'Os du membre inférieur', 'Knochen der unteren Extremität', '下肢の骨', '다리의 뼈', '下肢骨', 'Кости нижней конечности', 'Huesos del miembro inferior', 'Ossos do membro inferior'),
	(13, 2, 3, 1, 'Upper Limb Muscles', 'Muscoli dell''arto superiore', 'Muscles du membre supérieur', 'Muskeln der oberen Extremität', '上肢の筋肉', '팔의 근육', '上肢肌肉', 'Мышцы верхней конечности', 'Músculos del miembro superior', 'Músculos do membro superior');

-- Custom views (ids 1..6 are the fixed orthographic views of the app).
INSERT INTO pov (id, scene_id, en, it, fr, de, jp, ko, zh, ru, es, pt) VALUES
	(7, 1, 'Temporomandibular joint', 'Articolazione temporo-mandibolare', 'Articulation temporo-mandibulaire', 'Kiefergelenk', '顎関節', '턱관절', '颞下颌关节', 'Височно-нижнечелюстной сустав', 'Articulación temporomandibular', 'Articulação temporomandibular'),
	(8, 1, 'Orbit', 'Orbita', 'Orbite', 'Augenhöhle', '眼窩', '눈확', '眼眶', 'Глазница', 'Órbita', 'Órbita');

-- Bone ids 1 and 901 are not used: the app gives objects Ske_M1 / Ske_M901 the skull materials.
INSERT INTO models_bones (id, group_id, region_id, en, it, fr, de, jp, ko, zh, ru, es, pt, latin) VALUES
	(2, 1, 1, 'Frontal bone', 'Osso frontale', 'Os frontal', 'Stirnbein', '前頭骨', '이마뼈', '额骨', 'Лобная кость', 'Hueso frontal', 'Osso frontal', 'Os frontale'),
	(3, 1, 1, 'Temporal bone', 'Osso temporale', 'Os temporal', 'Schläfenbein', '側頭骨', '관자뼈', '颞骨', 'Височная кость', 'Hueso temporal', 'Osso temporal', 'Os temporale'),
	(4, 1, 1, 'Mandible', 'Mandibola', 'Mandibule', 'Unterkiefer', '下顎骨', '아래턱뼈', '下颌骨', 'Нижняя челюсть', 'Mandíbula', 'Mandíbula', 'Mandibula'),
	(5, 1, 1, 'Zygomatic bone', 'Osso zigomatico', 'Os zygomatique', 'Jochbein', '頬骨', '광대뼈', '颧骨', 'Скуловая кость', 'Hueso cigomático', 'Osso zigomático', 'Os zygomaticum'),
	(11, 1, 2, 'Sternum', 'Sterno', 'Sternum', 'Brustbein', '胸骨', '복장뼈', '胸骨', 'Грудина', 'Esternón', 'Esterno', 'Sternum'),
	(12, 1, 2, 'Rib', 'Costa', 'Côte', 'Rippe', '肋骨', '갈비뼈', '肋骨', 'Ребро', 'Costilla', 'Costela', 'Costa'),
	(21, 1, 3, 'Humerus', 'Omero', 'Humérus', 'Oberarmknochen', '上腕骨', '위팔뼈', '肱骨', 'Плечевая кость', 'Húmero', 'Úmero', 'Humerus'),
	(22, 1, 3, 'Radius', 'Radio', 'Radius', 'Speiche', '橈骨', '노뼈', '桡骨', 'Лучевая кость', 'Radio', 'Rádio', 'Radius'),
	(23, 1, 3, 'Ulna', 'Ulna', 'Ulna', 'Elle', '尺骨', '자뼈', '尺骨', 'Локтевая кость', 'Cúbito', 'Ulna', 'Ulna'),
	(31, 1, 4, 'Femur', 'Femore', 'Fémur', 'Oberschenkelknochen', '大腿骨', '넙다리뼈', '股骨', 'Бедренная кость', 'Fémur', 'Fêmur', 'Femur'),
	(32, 1, 4, 'Tibia', 'Tibia', 'Tibia', 'Schienbein', '脛骨', '정강뼈', '胫骨', 'Большеберцовая кость', 'Tibia', 'Tíbia', 'Tibia'),
	(33, 1, 4, 'Fibula', 'Fibula', 'Fibula', 'Wadenbein', '腓骨', '종아리뼈', '腓骨', 'Малоберцовая кость', 'Peroné', 'Fíbula', 'Fibula');

-- "n/a" hides that section of the details panel: orbicularis oris has no bony origin of its own.
INSERT INTO models_muscles (id, group_id, region_id, en, it, fr, de, jp, ko, zh, ru, es, pt, latin, origin, insertion, innervation, blood_supply, action) VALUES
	(101, 2, 1, 'Temporalis', 'Muscolo temporale', 'Muscle temporal', 'Schläfenmuskel', '側頭筋', '관자근', '颞肌', 'Височная мышца', 'Músculo temporal', 'Músculo temporal', 'Musculus temporalis',
		'Temporal fossa and deep surface of the temporal fascia', 'Coronoid process and anterior border of the ramus of the mandible', 'Deep temporal nerves (mandibular nerve, CN V3)', 'Deep temporal arteries (maxillary artery) and middle temporal artery', 'Elevates and retracts the mandible'),
	(102, 2, 1, 'Masseter', 'Muscolo massetere', 'Muscle masséter', 'Kaumuskel', '咬筋', '깨물근', '咬肌', 'Жевательная мышца', 'Músculo masetero', 'Músculo masseter', 'Musculus masseter',
		'Inferior border and medial surface of the zygomatic arch', 'Lateral surface of the ramus and angle of the mandible', 'Masseteric nerve (mandibular nerve, CN V3)', 'Masseteric artery (maxillary artery)', 'Elevates the mandible (closes the jaw)'),
	(103, 2, 1, 'Orbicularis oris', 'Muscolo orbicolare della bocca', 'Muscle orbiculaire de la bouche', 'Mundringmuskel', '口輪筋', '입둘레근', '口轮匝肌', 'Круговая мышца рта', 'Músculo orbicular de la boca', 'Músculo orbicular da boca', 'Musculus orbicularis oris',
		'n/a', 'Skin and mucous membrane of the lips', 'Buccal and marginal mandibular branches of the facial nerve (CN VII)', 'Superior and inferior labial arteries (facial artery)', 'Closes and protrudes the lips'),
	(104, 2, 1, 'Buccinator', 'Muscolo buccinatore', 'Muscle buccinateur', 'Wangenmuskel', '頬筋', '볼근', '颊肌', 'Щёчная мышца', 'Músculo buccinador', 'Músculo bucinador', 'Musculus buccinator',
		'Alveolar processes of the maxilla and mandible opposite the molars, and the pterygomandibular raphe', 'Angle of the mouth (modiolus), blending with orbicularis oris', 'Buccal branches of the facial nerve (CN VII)', 'Buccal artery (maxillary artery) and facial artery', 'Presses the cheek against the teeth'),
	(111, 2, 3, 'Biceps brachii', 'Muscolo bicipite brachiale', 'Muscle biceps brachial', 'Zweiköpfiger Oberarmmuskel', '上腕二頭筋', '위팔두갈래근', '肱二头肌', 'Двуглавая мышца плеча', 'Músculo bíceps braquial', 'Músculo bíceps braquial', 'Musculus biceps brachii',
		'Long head: supraglenoid tubercle of the scapula; short head: coracoid process', 'Radial tuberosity and, through the bicipital aponeurosis, the antebrachial fascia', 'Musculocutaneous nerve (C5-C6)', 'Brachial artery', 'Flexes the elbow and supinates the forearm'),
	(112, 2, 3, 'Brachialis', 'Muscolo brachiale', 'Muscle brachial', 'Oberarmmuskel', '上腕筋', '위팔근', '肱肌', 'Плечевая мышца', 'Músculo braquial', 'Músculo braquial', 'Musculus brachialis',
		'Distal half of the anterior surface of the humerus', 'Coronoid process and tuberosity of the ulna', 'Musculocutaneous nerve (C5-C6), a small lateral part by the radial nerve', 'Brachial artery and radial recurrent artery', 'Flexes the elbow'),
	(113, 2, 3, 'Triceps brachii', 'Muscolo tricipite brachiale', 'Muscle triceps brachial', 'Dreiköpfiger Oberarmmuskel', '上腕三頭筋', '위팔세갈래근', '肱三头肌', 'Трёхглавая мышца плеча', 'Músculo tríceps braquial', 'Músculo tríceps braquial', 'Musculus triceps brachii',
		'Long head: infraglenoid tubercle of the scapula; lateral and medial heads: posterior surface of the humerus', 'Olecranon of the ulna', 'Radial nerve (C6-C8)', 'Deep brachial artery', 'Extends the elbow');

INSERT INTO models_nerves (id, group_id, region_id, en, it, fr, de, jp, ko, zh, ru, es, pt, latin) VALUES
	(201, 6, 1, 'Facial nerve', 'Nervo facciale', 'Nerf facial', 'Gesichtsnerv', '顔面神経', '얼굴신경', '面神经', 'Лицевой нерв', 'Nervio facial', 'Nervo facial', 'Nervus facialis'),
	(202, 6, 1, 'Trigeminal nerve', 'Nervo trigemino', 'Nerf trijumeau', 'Drillingsnerv', '三叉神経', '삼차신경', '三叉神经', 'Тройничный нерв', 'Nervio trigémino', 'Nervo trigêmeo', 'Nervus trigeminus'),
	(211, 6, 4, 'Sciatic nerve', 'Nervo sciatico', 'Nerf sciatique', 'Ischiasnerv', '坐骨神経', '궁둥신경', '坐骨神经', 'Седалищный нерв', 'Nervio ciático', 'Nervo isquiático', 'Nervus ischiadicus'),
	(212, 6, 4, 'Femoral nerve', 'Nervo femorale', 'Nerf fémoral', 'Oberschenkelnerv', '大腿神経', '넙다리신경', '股神经', 'Бедренный нерв', 'Nervio femoral', 'Nervo femoral', 'Nervus femoralis');

INSERT INTO models_veins (id, group_id, region_id, en, it, fr, de, jp, ko, zh, ru, es, pt, latin) VALUES
	(401, 4, 3, 'Cephalic vein', 'Vena cefalica', 'Veine céphalique', 'Vena cephalica', '橈側皮静脈', '노쪽피부정맥', '头静脉', 'Латеральная подкожная вена руки', 'Vena cefálica', 'Veia cefálica', 'Vena cephalica'),
	(402, 4, 3, 'Basilic vein', 'Vena basilica', 'Veine basilique', 'Vena basilica', '尺側皮静脈', '자쪽피부정맥', '贵要静脉', 'Медиальная подкожная вена руки', 'Vena basílica', 'Veia basílica', 'Vena basilica');

INSERT INTO models_arteries (id, group_id, region_id, en, it, fr, de, jp, ko, zh, ru, es, pt, latin) VALUES
	(301, 5, 2, 'Arch of aorta', 'Arco aortico', 'Arc de l''aorte', 'Aortenbogen', '大動脈弓', '대동맥활', '主动脉弓', 'Дуга аорты', 'Arco aórtico', 'Arco da aorta', 'Arcus aortae'),
	(302, 5, 2, 'Internal thoracic artery', 'Arteria toracica interna', 'Artère thoracique interne', 'Innere Brustkorbarterie', '内胸動脈', '속가슴동맥', '胸廓内动脉', 'Внутренняя грудная артерия', 'Arteria torácica interna', 'Artéria torácica interna', 'Arteria thoracica interna');

INSERT INTO pins_bones (id, region_id, en, it, fr, de, jp, ko, zh, ru, es, pt, latin) VALUES
	(51, 1, 'Mastoid process', 'Processo mastoideo', 'Processus mastoïde', 'Warzenfortsatz', '乳様突起', '꼭지돌기', '乳突', 'Сосцевидный отросток', 'Apófisis mastoides', 'Processo mastoide', 'Processus mastoideus'),
	(52, 1, 'Zygomatic arch', 'Arco zigomatico', 'Arcade zygomatique', 'Jochbogen', '頬骨弓', '광대활', '颧弓', 'Скуловая дуга', 'Arco cigomático', 'Arco zigomático', 'Arcus zygomaticus'),
	(53, 2, 'Xiphoid process', 'Processo xifoideo', 'Processus xiphoïde', 'Schwertfortsatz', '剣状突起', '칼돌기', '剑突', 'Мечевидный отросток', 'Apófisis xifoides', 'Processo xifoide', 'Processus xiphoideus'),
	(54, 3, 'Olecranon', 'Olecrano', 'Olécrâne', 'Olekranon', '肘頭', '팔꿈치머리', '鹰嘴', 'Локтевой отросток', 'Olécranon', 'Olécrano', 'Olecranon'),
	(55, 4, 'Greater trochanter', 'Grande trocantere', 'Grand trochanter', 'Großer Rollhügel', '大転子', '큰돌기', '大转子', 'Большой вертел', 'Trocánter mayor', 'Trocanter maior', 'Trochanter major'),
	(56, 4, 'Medial malleolus', 'Malleolo mediale', 'Malléole médiale', 'Innenknöchel', '内果', '안쪽복사', '内踝', 'Медиальная лодыжка', 'Maléolo medial', 'Maléolo medial', 'Malleolus medialis');

INSERT INTO pins_muscles (id, region_id, en, it, fr, de, jp, ko, zh, ru, es, pt, latin) VALUES
	(151, 1, 'Superficial part of masseter', 'Parte superficiale del massetere', 'Partie superficielle du masséter', 'Oberflächlicher Teil des Kaumuskels', '咬筋浅部', '깨물근 얕은부분', '咬肌浅部', 'Поверхностная часть жевательной мышцы', 'Porción superficial del masetero', 'Parte superficial do masseter', 'Pars superficialis musculi masseteris'),
	(152, 3, 'Bicipital aponeurosis', 'Aponeurosi bicipitale', 'Aponévrose bicipitale', 'Bizepsaponeurose', '上腕二頭筋腱膜', '위팔두갈래근널힘줄', '肱二头肌腱膜', 'Апоневроз двуглавой мышцы плеча', 'Aponeurosis bicipital', 'Aponeurose bicipital', 'Aponeurosis musculi bicipitis brachii');

INSERT INTO pins_nerves (id, region_id, en, it, fr, de, jp, ko, zh, ru, es, pt, latin) VALUES
	(251, 1, 'Trigeminal ganglion', 'Ganglio trigeminale', 'Ganglion trigéminal', 'Ganglion trigeminale', '三叉神経節', '삼차신경절', '三叉神经节', 'Тройничный узел', 'Ganglio trigeminal', 'Gânglio trigeminal', 'Ganglion trigeminale');

INSERT INTO pins_veins (id, region_id, en, it, fr, de, jp, ko, zh, ru, es, pt, latin) VALUES
	(451, 3, 'Median cubital vein', 'Vena mediana del gomito', 'Veine médiane du coude', 'Vena mediana cubiti', '肘正中皮静脈', '팔오금중간정맥', '肘正中静脉', 'Промежуточная вена локтя', 'Vena mediana cubital', 'Veia intermédia do cotovelo', 'Vena mediana cubiti');

INSERT INTO pins_arteries (id, region_id, en, it, fr, de, jp, ko, zh, ru, es, pt, latin) VALUES
	(351, 2, 'Brachiocephalic trunk', 'Tronco brachiocefalico', 'Tronc brachiocéphalique', 'Truncus brachiocephalicus', '腕頭動脈', '팔머리동맥', '头臂干', 'Плечеголовной ствол', 'Tronco braquiocefálico', 'Tronco braquiocefálico', 'Truncus brachiocephalicus');

INSERT INTO muscles_layers (muscle_id, layer) VALUES
	(101, 2), (102, 2), (103, 2), (104, 1),
	(111, 2), (113, 2), (112, 1);

INSERT INTO gallery (id, model_id, group_id, type, en, it, fr, de, jp, ko, zh, ru, es, pt) VALUES
	(1, 4, 1, 'name', 'Lateral view of the mandible', 'Vista laterale della mandibola', 'Vue latérale de la mandibule', 'Unterkiefer in der Seitenansicht', '下顎骨の外側面観', '아래턱뼈의 가쪽 모습', '下颌骨外侧面观', 'Нижняя челюсть, вид сбоку', 'Vista lateral de la mandíbula', 'Vista lateral da mandíbula');

INSERT INTO gallery_pins (id, pin_id, pin_group, en, it, fr, de, jp, ko, zh, ru, es, pt) VALUES
	(1, 51, 'bones', 'Mastoid process of the temporal bone', 'Processo mastoideo dell''osso temporale', 'Processus mastoïde de l''os temporal', 'Warzenfortsatz des Schläfenbeins', '側頭骨の乳様突起', '관자뼈의 꼭지돌기', '颞骨乳突', 'Сосцевидный отросток височной кости', 'Apófisis mastoides del hueso temporal', 'Processo mastoide do osso temporal');

INSERT INTO store (id, en, it, fr, de, jp, ko, zh, ru, es, pt) VALUES
	(1, 'Unlock all scenes', 'Sblocca tutte le scene', 'Débloquer toutes les scènes', 'Alle Szenen freischalten', 'すべてのシーンのロックを解除', '모든 장면 잠금 해제', '解锁所有场景', 'Разблокировать все сцены', 'Desbloquear todas las escenas', 'Desbloquear todas as cenas');
