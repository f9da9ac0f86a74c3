<?xml version="1.0" encoding="utf-8"?>
<!-- The page zones: a div named after the zone's pattern holding the zone's blocks. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
	<xsl:template match="zone-header | zone-content | zone-footer">
		<div class="{local-name()}">
			<xsl:apply-templates select="*[@id]"/>
		</div>
	</xsl:template>
</xsl:stylesheet>
